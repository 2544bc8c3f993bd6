/*
 * Renders PageTable and PageUpdate with bUnit against the in-memory customer API from
 * WebApplicationFactory, and checks both the markup and the stored data. The page services wrap
 * the same client that the tests query, and toasts are read from a BlazoredToasts host. xUnit
 * builds a new instance for each test, so each test starts with freshly loaded data.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Blazored.Toast;
using Bunit;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using RentaRel.Company.UI.CTM.Customer.Data.DVO.Data;
using RentaRel.Company.UI.CTM.Customer.View.Main.Cpn.Code.Pages;
using RentaRel.Company.UI.CTM.Customer.View.Main.Cpn.Pages;
using Xunit;

public class PageTests : BunitContext
{
    // A fresh API stand-in for each test.
    private readonly HttpClient api = new WebApplicationFactory<Program>().CreateClient();
    private readonly IRenderedComponent<BlazoredToasts> toasts;

    public PageTests()
    {
        // Each WaitFor call may take up to ten seconds, since every page action waits on an HTTP
        // round trip.
        DefaultWaitTimeout = TimeSpan.FromSeconds(10);
        Services.AddBlazoredToast();
        Services.AddSingleton<IPageTableServices>(new PageTableServices(api));
        Services.AddSingleton<IPageUpdateServices>(new PageUpdateServices(api));
        toasts = Render<BlazoredToasts>();
    }

    /// <summary>
    /// UpdatePath is the prefix of each row's edit link, which gives /customers/edit/1 for the
    /// first customer.
    /// </summary>
    private IRenderedComponent<PageTable> RenderTable() =>
        Render<PageTable>(parameters => parameters.Add(page => page.UpdatePath, "customers/edit"));

    private static string[] Names(IRenderedComponent<PageTable> table) =>
        table.FindAll("tbody td:first-child").Select(cell => cell.TextContent).ToArray();

    private static void Search(IRenderedComponent<PageTable> table, string keyword)
    {
        table.WaitForElement("input").Change(keyword);
        table.Find("button.btn-primary").Click();
    }

    private void AssertToast(string message) => toasts.WaitForAssertion(() => Assert.Contains(message, toasts.Markup));

    [Fact]
    public void ListShowsLoadingThenTheFirstPage()
    {
        var table = RenderTable();
        Assert.Contains("Đang tải", table.Markup);

        table.WaitForAssertion(() => Assert.Equal(5, Names(table).Length));
        Assert.Equal("Nguyễn Văn An", Names(table)[0]);
        Assert.Equal("/customers/edit/1", table.Find("tbody a").GetAttribute("href"));
    }

    [Fact]
    public void SearchGoesBackToPageOneAndShowsNoDataWhenNothingMatches()
    {
        var table = RenderTable();
        // The third pagination item opens page 2, as the active label in the paging test shows;
        // two names there mean seven customers at five per page.
        table.WaitForElement(".pagination li:nth-child(3) button").Click();
        table.WaitForAssertion(() => Assert.Equal(new[] { "Vũ Thị Giang", "Đặng Văn Hùng" }, Names(table)));

        // Uppercase YAHOO still matches because the API compares without regard to case, and the
        // single match must appear even though the table was on page 2.
        Search(table, "YAHOO");
        table.WaitForAssertion(() => Assert.Equal(new[] { "Lê Văn Cường" }, Names(table)));

        Search(table, "không có");
        table.WaitForAssertion(() => Assert.Contains("Chưa có dữ liệu", table.Markup));
    }

    [Fact]
    public void PagingKeepsTheKeywordAndMarksTheCurrentPage()
    {
        var table = RenderTable();
        Search(table, "gmail");
        table.WaitForAssertion(() => Assert.DoesNotContain("Lê Văn Cường", Names(table)));

        // Paging sends the gmail keyword again, since selecting a page changes only the page
        // number; page 2 holds one match.
        table.Find(".pagination li:nth-child(3) button").Click();
        table.WaitForAssertion(() => Assert.Equal(new[] { "Đặng Văn Hùng" }, Names(table)));
        Assert.Equal("2", table.Find(".pagination .active").TextContent);
    }

    [Fact]
    public async Task DeleteAsksFirstThenToastsWhetherTheApiDeleted()
    {
        var table = RenderTable();
        table.WaitForElement("tbody .btn-danger").Click();
        // Cancelling closes the dialog, and the API check below proves that no delete request was
        // sent.
        table.WaitForElement(".modal .btn-secondary").Click();
        table.WaitForAssertion(() => Assert.Empty(table.FindAll(".modal")));
        Assert.True((await api.GetAsync("api/customers/1")).IsSuccessStatusCode);

        table.Find("tbody .btn-danger").Click();
        table.WaitForElement(".modal .btn-danger").Click();
        // Customer 1 is gone, so the next customer moves to the top.
        table.WaitForAssertion(() => Assert.Equal("Trần Thị Bình", Names(table)[0]));
        AssertToast("Đã xóa khách hàng");

        // Removing customer 2 directly leaves it on screen, so deleting it from the page gets a
        // 404 and the error toast appears.
        await api.DeleteAsync("api/customers/2");
        table.Find("tbody .btn-danger").Click();
        table.WaitForElement(".modal .btn-danger").Click();
        AssertToast("Xóa khách hàng thất bại");
        // One success toast and one failure toast; cancelling added none.
        Assert.Equal(2, toasts.FindAll(".blazored-toast-message").Count);
    }

    [Fact]
    public async Task UpdateStoresTheEditedCustomerThenToastsAFailedSave()
    {
        var form = Render<PageUpdate>(parameters => parameters.Add(page => page.CustomerId, "2"));
        form.WaitForAssertion(() => Assert.Equal("Trần Thị Bình", form.Find("#name").GetAttribute("value")));
        form.Find("#name").Change("Trần Bình");
        form.Find("#male").Change("true");
        form.Find("#priority").Change("3");
        form.Find("button").Click();

        AssertToast("Đã cập nhật khách hàng");
        var stored = await api.GetFromJsonAsync<CustomerDvo>("api/customers/2");
        // The stored values prove that the PUT body carried the edited name, gender and priority.
        Assert.Equal(("Trần Bình", true, 3), (stored.Name, stored.Gender, stored.PriorityId));

        // With customer 2 removed, saving the form again gets a 404 from the PUT, so the failure
        // toast shows.
        await api.DeleteAsync("api/customers/2");
        form.Find("button").Click();
        AssertToast("Cập nhật khách hàng thất bại");
    }
}
