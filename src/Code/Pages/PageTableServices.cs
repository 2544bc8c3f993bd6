/*
 * Holds a paged, searchable customer list and refreshes it from the customer API. Each action
 * adjusts PageParam and then calls LoadCustomers, which fetches that page and replaces Customers
 * and MetaData. The keyword and page number stay in the instance between calls, and Messages
 * reports the outcome of the last action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using IxvoFen.Framework.Base.Entity;
using IxvoFen.Framework.Base.Entity.Enum;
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

public class PageTableServices : IPageTableServices
{
    private readonly HttpClient http;

    public PageTableServices(HttpClient http)
    {
        this.http = http;
    }

    public List<CustomerDvo> Customers { set; get; }
    public MetaData MetaData { set; get; } = new MetaData();
    public string KeySearch { set; get; }
    public PagingParameters PageParam { set; get; } = new PagingParameters();
    public List<MessageEntity> Messages { set; get; } = new List<MessageEntity>();

    public async Task OnInitializedAsync()
    {
        await LoadCustomers();
    }

    /// <summary>
    /// Returns to page 1 because the old page may not exist in the new result: from page 2 at five
    /// per page, a single match would give an empty page.
    /// </summary>
    public async Task OnSearch(string keySearch)
    {
        KeySearch = keySearch;
        PageParam.SearchTerm = keySearch;
        PageParam.PageNumber = 1;
        await LoadCustomers();
    }

    public async Task OnDeleteTask(int deletedId)
    {
        var response = await http.DeleteAsync($"api/customers/{deletedId}");
        // The list reloads whether or not the delete succeeded, and the message is added
        // afterwards because LoadCustomers clears Messages.
        await LoadCustomers();
        Messages.Add(response.IsSuccessStatusCode
            ? new MessageEntity { Type = EMessageType.Success, Message = "Đã xóa khách hàng" }
            : new MessageEntity { Type = EMessageType.Error, Message = "Xóa khách hàng thất bại" });
    }

    public async Task OnPageSelect(int selectedPage)
    {
        PageParam.PageNumber = selectedPage;
        await LoadCustomers();
    }

    private async Task LoadCustomers()
    {
        Messages.Clear();
        // SearchTerm is null before any search, so an empty term is sent; escaping turns a space
        // in the keyword into %20.
        var response = await http.GetAsync($"api/customers?pageNumber={PageParam.PageNumber}&pageSize={PageParam.PageSize}"
            + $"&searchTerm={Uri.EscapeDataString(PageParam.SearchTerm ?? "")}");
        Customers = await response.Content.ReadFromJsonAsync<List<CustomerDvo>>();
        // Paging totals come from the JSON in the X-Pagination header, matched to MetaData
        // case-sensitively by the default options; GetValues throws when the header is absent.
        MetaData = JsonSerializer.Deserialize<MetaData>(response.Headers.GetValues("X-Pagination").First());
    }
}
