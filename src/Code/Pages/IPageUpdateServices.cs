using System.Collections.Generic;
using System.Threading.Tasks;
using IxvoFen.Framework.Base.Entity;
using RentaRel.Company.UI.CTM.Customer.Data.DVO.Data;

namespace RentaRel.Company.UI.CTM.Customer.View.Main.Cpn.Code.Pages;

public interface IPageUpdateServices
{
    CustomerDvo Customer { get; }
    List<MessageEntity> Messages { get; }

    Task OnInitializedAsync(string customerId);
    Task OnUpdateCustomer(CustomerDvo customer);
}
