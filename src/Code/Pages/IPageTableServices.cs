using System.Collections.Generic;
using System.Threading.Tasks;
using IxvoFen.Framework.Base.Entity;
using IxvoFen.Framework.Paging.Provider.Request;
using IxvoFen.Framework.Paging.Provider.Response;
using RentaRel.Company.UI.CTM.Customer.Data.DVO.Data;

namespace RentaRel.Company.UI.CTM.Customer.View.Main.Cpn.Code.Pages;

public interface IPageTableServices
{
    List<CustomerDvo> Customers { get; }
    MetaData MetaData { get; }
    string KeySearch { get; }
    PagingParameters PageParam { get; }
    List<MessageEntity> Messages { get; }

    Task OnInitializedAsync();
    Task OnSearch(string keySearch);
    Task OnDeleteTask(int deletedId);
    Task OnPageSelect(int selectedPage);
}
