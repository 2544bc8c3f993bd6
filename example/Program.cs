/*
 * Hosts Razor components with interactive server rendering and Blazored toasts, and registers both
 * page services as typed HttpClients.
 */
using System;
using Blazored.Toast;
using Example;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using RentaRel.Company.UI.CTM.Customer.View.Main.Cpn.Code.Pages;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddBlazoredToast();
// The API address comes from the CustomerApi setting, or localhost port 5080 when it is unset;
// both typed clients share this base address.
var customerApi = new Uri(builder.Configuration["CustomerApi"] ?? "http://localhost:5080/");
builder.Services.AddHttpClient<IPageTableServices, PageTableServices>(client => client.BaseAddress = customerApi);
builder.Services.AddHttpClient<IPageUpdateServices, PageUpdateServices>(client => client.BaseAddress = customerApi);

var app = builder.Build();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
