/*
 * Checks the storefront as a customer sees it. The tests cover which slides, home products and
 * menu categories appear, the product list and detail pages with related items, and the cart
 * page's totals. They then check that checkout stores an order with its lines. Each test seeds
 * rows straight into the database through the fixture and reads pages with new clients. The shared
 * database also holds other tests' rows, so assertions look for specific names rather than counts.
 */
using Divisima.DAL;
using Divisima.DAL.Entities;
using static Divisima.Tests.SiteFixture;

namespace Divisima.Tests;

[Collection("site")]
public class ShopTests(SiteFixture site)
{
    [Fact]
    public async Task HomeShowsOnlyActiveSlidesProductsAndTopMenu()
    {
        // Each pair differs only by isActive, so the page must filter on it for slides, home
        // products and top-menu categories.
        site.Add(new Slide { Title = "Açık slayt", Picture = "a.jpg", isActive = true });
        site.Add(new Slide { Title = "Kapalı slayt", Picture = "k.jpg" });
        site.Add(new Product { Name = "Vitrin ürünü", Pictures = "v.jpg", isActive = true, isHome = true });
        site.Add(new Product { Name = "Pasif vitrin", Pictures = "p.jpg", isHome = true });
        site.Add(new Category { Name = "Üst menü", isActive = true, isTopMenu = true });
        site.Add(new Category { Name = "Pasif menü", isTopMenu = true });

        var page = await Text(site.CreateClient().GetAsync("/"));
        Assert.Contains("Açık slayt", page);
        Assert.Contains("Vitrin ürünü", page);
        Assert.Contains("Üst menü", page);
        Assert.DoesNotContain("Kapalı slayt", page);
        Assert.DoesNotContain("Pasif vitrin", page);
        Assert.DoesNotContain("Pasif menü", page);
    }

    [Fact]
    public async Task ProductPagesShowActiveProductsAndRelated()
    {
        // All three share category 7, so the detail page can list the others as related items; the
        // inactive one must stay hidden everywhere.
        var shoe = site.Add(new Product { Name = "Spor Ayakkabı", Price = 300, Pictures = "s.jpg", CatgeoryID = 7, isActive = true });
        site.Add(new Product { Name = "Koşu Ayakkabısı", Pictures = "k.jpg", CatgeoryID = 7, isActive = true });
        var hidden = site.Add(new Product { Name = "Eski Ayakkabı", Pictures = "e.jpg", CatgeoryID = 7 });
        var client = site.Client();

        var list = await Text(client.GetAsync("/Product"));
        // The list links to a slug made from the name plus the ID; for example, Spor Ayakkabı with
        // ID 5 gives /detay/sporayakkabi-5.
        Assert.Contains($"/detay/sporayakkabi-{shoe.ID}", list);
        Assert.DoesNotContain("Eski Ayakkabı", list);

        var detail = await Text(client.GetAsync($"/detay/sporayakkabi-{shoe.ID}"));
        Assert.Contains("<h2>Spor Ayakkabı</h2>", detail);
        Assert.Contains("Koşu Ayakkabısı", detail);
        Assert.DoesNotContain("Eski Ayakkabı", detail);

        // An inactive product's detail page redirects to /Error/404 instead of rendering. This
        // client does not follow redirects, so Location can be read.
        var missing = await client.GetAsync($"/detay/eskiayakkabi-{hidden.ID}");
        Assert.Equal("/Error/404", missing.Headers.Location?.OriginalString);
    }

    [Fact]
    public async Task CartShowsTotalsAndCheckoutStoresTheOrder()
    {
        var lamp = site.Add(new Product { Name = "Masa Lambası", Price = 40, Pictures = "l.jpg", isActive = true });
        var vase = site.Add(new Product { Name = "Vazo", Price = 25, Pictures = "v.jpg", isActive = true });
        var client = site.CreateClient();
        await client.GetAsync($"/sepetim/ekle?productid={lamp.ID}&quantity=3");
        await client.GetAsync($"/sepetim/ekle?productid={vase.ID}&quantity=1");

        var cart = await Text(client.GetAsync("/sepetim"));
        // A line total is price times quantity, 40 × 3 = 120.0, and the basket total adds the
        // vase, 120 + 25 = 145.0.
        Assert.Contains("<td>Masa Lambası</td><td>40.0</td><td>3</td><td>120.0</td>", cart);
        Assert.Contains("Sepet toplamı: 145.0 TL", cart);

        // An empty name fails validation and the form comes back, and no order is saved for that
        // phone.
        var invalid = await Text(client.PostAsync("/sepetim/tamamla", Form("Order.Name", "", "Order.Phone", "5551112233", "Order.Address", "Ankara")));
        Assert.Contains("The Name field is required.", invalid);
        Assert.False(new DefaultContext().Orders.Any(o => o.Phone == "5551112233"));

        var priced = new DefaultContext();
        // The lamp's price rises to 45 after it was added, so the stored line shows that checkout
        // prices lines from the database, not from the cookie.
        priced.Products.Find(lamp.ID)!.Price = 45;
        priced.SaveChanges();
        var done = await Text(client.PostAsync("/sepetim/tamamla", Form("Order.Name", "Ayşe Yılmaz", "Order.Phone", "5551112233", "Order.Address", "Ankara")));
        Assert.Contains("Siparişiniz alındı.", done);
        var db = new DefaultContext();
        var order = db.Orders.Single(o => o.Phone == "5551112233");
        Assert.Equal(Status.Hazırlanıyor, order.Status);
        // Only the date part is compared, because the test cannot know the exact moment of
        // checkout.
        Assert.Equal(DateTime.Today, order.OrderDate.Date);
        // Sorting by ProductID makes the comparison stable, since the lamp was added first and got
        // the lower ID: 3 lamps at 45, then 1 vase at 25.
        var details = db.OrderDetails.Where(d => d.OrderID == order.OrderID).OrderBy(d => d.ProductID).ToList();
        Assert.Equal([(lamp.ID, 3, 45m), (vase.ID, 1, 25m)], details.Select(d => (d.ProductID, d.Quantity, d.ProductPrice)));
        // A successful checkout empties the basket, so the line count reads 0.
        Assert.Equal("0", await client.GetStringAsync("/sepetim/sayiver"));
    }
}
