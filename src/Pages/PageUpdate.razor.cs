/*
 * An edit page for one customer. On initialisation the service loads the customer identified by
 * CustomerId. Submitting sends the bound Customer to the service, and SyncUI then takes the
 * service's Customer and shows its messages as toasts. The service is the source of truth, and the
 * component's copy is replaced after every call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using IxvoFen.Framework.Base.Entity.Enum;
using RentaRel.Company.UI.CTM.Customer.Data.DVO.Data;
using RentaRel.Company.UI.CTM.Customer.View.Main.Cpn.Code.Pages;
using RentaRel.Company.UI.CTM.Customer.View.Main.Cpn.Models;

namespace RentaRel.Company.UI.CTM.Customer.View.Main.Cpn.Pages;

public partial class PageUpdate : ComponentBase
{
    [Inject]
    protected IPageUpdateServices PageServices { get; set; }

    [Inject]
    private IToastService ToastService { set; get; }

    [Parameter]
    public string CustomerId { get; set; }
    protected CustomerDvo Customer { get; set; } = new CustomerDvo();

    /// <summary>
    /// A fixed set of options shared by every instance, with Ids 1, 2 and 3 paired with display
    /// names.
    /// </summary>
    private static List<Priority> priorities = new List<Priority>
    {
        new Priority { Id = 1, Name = "Cao" },
        new Priority { Id = 2, Name = "Trung bình" },
        new Priority { Id = 3, Name = "Thấp" }
    };

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        // Blazor sets parameters before initialisation, so CustomerId is already available here.
        await PageServices.OnInitializedAsync(CustomerId);

        SyncUI();
    }

    protected async Task OnSubmit(MouseEventArgs e)
    {
        // Sends the Customer as the form has edited it; the SyncUI call that follows overwrites it
        // with the service's copy.
        await PageServices.OnUpdateCustomer(this.Customer);
        SyncUI();
    }

    protected void SyncUI()
    {
        Customer = PageServices.Customer;

        // Applies the same toast rules as the table page: a null message or empty text is skipped,
        // and Success and Error each map to their own toast.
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
}
