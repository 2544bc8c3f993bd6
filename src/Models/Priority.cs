/*
 * Holds one priority option: a numeric Id and its display Name.
 */
namespace RentaRel.Company.UI.CTM.Customer.View.Main.Cpn.Models;

public class Priority
{
    public int Id { set; get; }
    public string Name { set; get; } = string.Empty;
}
