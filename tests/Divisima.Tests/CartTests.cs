/*
 * Checks the cookie basket: adding products, merging repeat adds, counting lines and removing a
 * line. All of it runs on one client whose cookies persist between requests. Basket reads the
 * ProductsBasket cookie from a response's single Set-Cookie header as URL-escaped JSON.
 */
using Divisima.DAL.Entities;
using Divisima.WebUI.Models;
using Newtonsoft.Json;

namespace Divisima.Tests;

[Collection("site")]
public class CartTests(SiteFixture site)
{
    static List<Cart> Basket(HttpResponseMessage response) =>
        JsonConvert.DeserializeObject<List<Cart>>(Uri.UnescapeDataString(
            response.Headers.GetValues("Set-Cookie").Single().Split(';')[0]["ProductsBasket=".Length..]))!;

    [Fact]
    public async Task CookieCartAddsCountsAndRemoves()
    {
        var pen = site.Add(new Product { Name = "Kalem", Price = 5, Pictures = "kalem.jpg", isActive = true });
        var book = site.Add(new Product { Name = "Defter", Price = 12, Pictures = "defter.jpg", isActive = true });
        var client = site.CreateClient();

        var added = await client.GetAsync($"/sepetim/ekle?productid={pen.ID}&quantity=2");
        Assert.Equal("Kalem", await added.Content.ReadAsStringAsync());
        Assert.Equal(2, Basket(added).Single().Quantity);
        await client.GetStringAsync($"/sepetim/ekle?productid={book.ID}&quantity=1");
        var again = await client.GetAsync($"/sepetim/ekle?productid={pen.ID}&quantity=1");
        // Adding the same product again sums its quantity, 2 + 1 = 3, instead of adding a line, so
        // the count stays 2.
        Assert.Equal(3, Basket(again).Single(c => c.ID == pen.ID).Quantity);
        Assert.Equal("2", await client.GetStringAsync("/sepetim/sayiver"));

        Assert.Equal("Defter", await client.GetStringAsync($"/sepetim/sil?productid={book.ID}"));
        Assert.Equal("1", await client.GetStringAsync("/sepetim/sayiver"));
    }
}
