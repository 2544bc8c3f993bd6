/*
 * A customer list page whose state lives in IPageTableServices. Each user action (initial load,
 * search, page change, confirmed delete) is awaited on the service, then SyncUI copies the
 * service's customers, paging metadata, search key and paging parameters into this component and
 * shows a toast for each message. Deleting takes two steps: OnDeleteTask remembers the id and
 * opens the confirmation, and OnConfirmDeleteTask calls the service only after the user agrees.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using IxvoFen.Framework.Display.ExtensionMethods.String;
using IxvoFen.Framework.Base.Entity.Enum;
using IxvoFen.Framework.Paging.Provider.Request;
using IxvoFen.Framework.Paging.Provider.Response;
using IxvoFen.Framework.Ui.Component.Popups;
using RentaRel.Company.UI.CTM.Customer.Data.DVO.Data;
using RentaRel.Company.UI.CTM.Customer.View.Main.Cpn.Code.Pages;

namespace RentaRel.Company.UI.CTM.Customer.View.Main.Cpn.Pages;

public partial class PageTable : ComponentBase
{

    /// <summary>
    /// Null until SyncUI first assigns it from the service.
    /// </summary>
    protected List<CustomerDvo> Customers;

    [Inject]
    protected IPageTableServices PageServices { get; set; }

    [Inject] private IToastService ToastService { get; set; }
    public MetaData MetaData { get; set; } = new MetaData();
    protected Confirmation DeleteConfirmation { get; set; }
    protected string KeySearch { get; set; }
    protected PagingParameters PageParams { get; set; } = new PagingParameters();
    /// <summary>
    /// Written by OnDeleteTask and read after the dialog answers, so the chosen id lasts between
    /// the two calls.
    /// </summary>
    protected int DeleteId { get; set; }
    [Parameter] public string UpdatePath { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        await PageServices.OnInitializedAsync();

        SyncUI();
    }

    protected async Task OnSearch(string keySearch)
    {
        await PageServices.OnSearch(keySearch);
        SyncUI();
    }

    protected async Task OnDeleteTask(int deletedId)
    {
        DeleteId = deletedId;

        // Nothing is deleted here; the service is only called from OnConfirmDeleteTask.
        DeleteConfirmation.Show();
    }

    public async Task OnConfirmDeleteTask(bool deleteConfirmed)
    {
        // If the user declines, no service call or UI sync happens and the data stays as it was.
        if (deleteConfirmed)
        {
            await PageServices.OnDeleteTask(DeleteId);

            SyncUI();
        }
    }

    protected async Task OnPageSelect(int selectedPage)
    {
        await PageServices.OnPageSelect(selectedPage);
        SyncUI();
    }

    protected void SyncUI()
    {
        Customers = PageServices.Customers;
        MetaData = PageServices.MetaData;
        KeySearch = PageServices.KeySearch;
        PageParams = PageServices.PageParam;

        // A null entry, an unrecognised type or empty text produces no toast; each Success or
        // Error message that has text raises exactly one toast on every sync.
        if (PageServices.Messages is not null && PageServices.Messages.Count > 0)
        {
            foreach (var message in PageServices.Messages)
            {
                if (message is not null)
                {
                    if (message.Type == EMessageType.Success
                        && !string.IsNullOrEmpty(message.Message))
                        ToastService.ShowSuccess(message.Message);
                    else if (message.Type == EMessageType.Error
                             && !string.IsNullOrEmpty(message.Message))
                        ToastService.ShowError(message.Message);
                }
            }
        }
    }

    /// <summary>
    /// For example, UpdatePath "customers" and id "7" give "/customers/7".
    /// </summary>
    protected string GetUpdatePath(string id)
    {
        return $"/{UpdatePath}/{id}";
    }
}
