// Stand-in for the customer API: customers in memory, loaded from customers.json or the setting Data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var app = WebApplication.Create(args);
var data = Path.Combine(app.Environment.ContentRootPath, app.Configuration["Data"] ?? "customers.json");
var customers = JsonSerializer.Deserialize<List<Customer>>(File.ReadAllText(data), JsonSerializerOptions.Web);

app.MapGet("api/customers", (int pageNumber, int pageSize, string searchTerm, HttpResponse response) =>
{
    var found = customers.Where(c => string.IsNullOrEmpty(searchTerm)
        || new[] { c.Name, c.Phone, c.Email, c.Address }.Any(f => f?.Contains(searchTerm, StringComparison.OrdinalIgnoreCase) == true)).ToList();
    var totalPages = (found.Count + pageSize - 1) / pageSize;
    response.Headers["X-Pagination"] = JsonSerializer.Serialize(
        new { CurrentPage = pageNumber, TotalPages = totalPages, PageSize = pageSize, TotalCount = found.Count });
    return found.Skip((pageNumber - 1) * pageSize).Take(pageSize);
});
app.MapGet("api/customers/{id}", (int id) => customers.Find(c => c.Id == id) is Customer c ? Results.Ok(c) : Results.NotFound());
app.MapPut("api/customers/{id}", (int id, Customer customer) =>
{
    var index = customers.FindIndex(c => c.Id == id);
    if (index < 0)
        return Results.NotFound();
    customers[index] = customer with { Id = id };
    return Results.NoContent();
});
app.MapDelete("api/customers/{id}", (int id) => customers.RemoveAll(c => c.Id == id) > 0 ? Results.NoContent() : Results.NotFound());
app.Run();

record Customer(int Id, string Name, string Phone, string Email, string Address, bool Gender, int PriorityId);
