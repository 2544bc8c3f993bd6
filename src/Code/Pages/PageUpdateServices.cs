/*
 * Loads one customer for editing and saves edits with a PUT, recording the outcome in Messages.
 * OnUpdateCustomer stores the submitted object in Customer before sending, so Customer keeps the
 * edited values even when the save fails.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using IxvoFen.Framework.Base.Entity;
using IxvoFen.Framework.Base.Entity.Enum;
using RentaRel.Company.UI.CTM.Customer.Data.DVO.Data;

namespace RentaRel.Company.UI.CTM.Customer.View.Main.Cpn.Code.Pages;

public interface IPageUpdateServices
{
    CustomerDvo Customer { get; }
    List<MessageEntity> Messages { get; }

    Task OnInitializedAsync(string customerId);
    Task OnUpdateCustomer(CustomerDvo customer);
}

public class PageUpdateServices : IPageUpdateServices
{
    private readonly HttpClient http;

    public PageUpdateServices(HttpClient http)
    {
        this.http = http;
    }

    public CustomerDvo Customer { set; get; }
    public List<MessageEntity> Messages { set; get; } = new List<MessageEntity>();

    public async Task OnInitializedAsync(string customerId)
    {
        Messages.Clear();
        // GetFromJsonAsync throws on a non-success status, so an unknown id raises an
        // HttpRequestException instead of leaving Customer null.
        Customer = await http.GetFromJsonAsync<CustomerDvo>($"api/customers/{customerId}");
    }

    public async Task OnUpdateCustomer(CustomerDvo customer)
    {
        Messages.Clear();
        Customer = customer;
        // The address uses the object's own Id, so the object must keep the id it was loaded with.
        var response = await http.PutAsJsonAsync($"api/customers/{customer.Id}", customer);
        Messages.Add(response.IsSuccessStatusCode
            ? new MessageEntity { Type = EMessageType.Success, Message = "Đã cập nhật khách hàng" }
            : new MessageEntity { Type = EMessageType.Error, Message = "Cập nhật khách hàng thất bại" });
    }
}
