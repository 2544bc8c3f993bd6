/*
 * The customer shape that both page services read from and write to the API as JSON.
 */
namespace RentaRel.Company.UI.CTM.Customer.Data.DVO.Data;

public class CustomerDvo
{
    public int Id { set; get; }
    public string Name { set; get; }
    public string Phone { set; get; }
    public string Email { set; get; }
    public string Address { set; get; }
    public bool Gender { set; get; }
    public int PriorityId { set; get; }
}
