/*
 * Drives the admin screens over HTTP against the shared test site. It covers the login branches,
 * logout, and a create, edit, list and delete cycle for brands, categories, products, product
 * pictures and slides. Admin() signs in on a client that does not follow redirects. The cookie it
 * receives stays on that client, so later requests on it run as the administrator.
 * CreateEditDelete reads the new row's ID straight from the database, because the create response
 * only redirects to the list.
 */
using System.Net;
using Divisima.BL;
using Divisima.DAL;
using Divisima.DAL.Entities;
using static Divisima.Tests.SiteFixture;

namespace Divisima.Tests;

[Collection("site")]
public class AdminTests(SiteFixture site)
{
    async Task<HttpClient> Admin()
    {
        var client = site.Client();
        var login = await client.PostAsync("/admin/login", Form("Username", "admin", "Password", "admin"));
        // The redirect to /admin proves the credentials worked before any screen assertion runs.
        Assert.Equal("/admin", login.Headers.Location?.OriginalString);
        return client;
    }

    // creates a record on the screen at path, opens and edits it into its active form, lists it, deletes it
    async Task CreateEditDelete(string path, string[] created, Func<DefaultContext, int> find, Func<int, string[]> edited,
        string shown, string deleted, string? list = null, bool inShop = false)
    {
        // When list is omitted, the records are listed at the screen's own path; pictures pass a
        // productid query instead.
        list ??= path;
        var admin = await Admin();
        // The created array alternates field names and values, and a successful create must
        // redirect to the list path.
        Assert.Equal(list, (await admin.PostAsync(path + "/yeni", Form(created))).Headers.Location?.OriginalString);
        int id = find(new DefaultContext());
        // The created array's first value, for example Mavi for brands, must come back pre-filled
        // in the edit form.
        Assert.Contains($"value=\"{created[1]}\"", await Text(admin.GetAsync($"{path}/duzenle?id={id}")));
        // The edit response itself is not checked; the list assertion that follows shows whether
        // the change was saved.
        await admin.PostAsync(path + "/duzenle", Form(edited(id)));
        Assert.Contains(shown, await Text(admin.GetAsync(list)));
        // inShop also loads the storefront home page on a fresh client, which carries no admin
        // cookie.
        if (inShop)
            Assert.Contains(shown, await Text(site.CreateClient().GetAsync("/")));
        // Delete answers with a plain message body instead of a redirect, so the whole text is
        // compared.
        Assert.Equal(deleted, await Text(admin.PostAsync($"{path}/sil?id={id}", null)));
        Assert.DoesNotContain(shown, await Text(admin.GetAsync(list)));
    }

    [Fact]
    public async Task LoginBranchesAndLogout()
    {
        var client = site.Client();
        // An anonymous request for a protected screen redirects to login, with the original path
        // escaped into ReturnUrl.
        Assert.Equal("/admin/login?ReturnUrl=%2Fadmin%2Furun", (await client.GetAsync("/admin/urun")).Headers.Location?.PathAndQuery);
        // The login page echoes the decoded ReturnUrl into a form value, so it is posted back with
        // the credentials.
        Assert.Contains("value=\"/admin/urun\"", await Text(client.GetAsync("/admin/login?ReturnUrl=%2Fadmin%2Furun")));

        // IsConfirm defaults to false, so this admin-role account reaches the unconfirmed branch;
        // the next account has role 2 and reaches the no-permission branch.
        site.Add(new User { Username = "onaysiz", Password = PasswordHashService.HashPassword("1"), Fullname = "", Phone = "", Email = "", Picture = "", RoleId = 1 });
        site.Add(new User { Username = "musteri", Password = PasswordHashService.HashPassword("1"), Fullname = "", Phone = "", Email = "", Picture = "", RoleId = 2, IsConfirm = true });
        // Each failure is recognised by its message text: wrong password, then unconfirmed
        // account, then missing admin role.
        Assert.Contains("Kullanıcı adı ve/veya şifre hatalı.", await Text(client.PostAsync("/admin/login", Form("Username", "admin", "Password", "yanlis"))));
        Assert.Contains("mail adresinizi onaylamalısınız", await Text(client.PostAsync("/admin/login", Form("Username", "onaysiz", "Password", "1"))));
        Assert.Contains("yetkiniz bulunmamaktadır", await Text(client.PostAsync("/admin/login", Form("Username", "musteri", "Password", "1"))));

        // A ReturnUrl pointing off the site is ignored and the login falls back to /admin, while a
        // local ReturnUrl is followed.
        var outside = await client.PostAsync("/admin/login", Form("Username", "admin", "Password", "admin", "ReturnUrl", "http://example.com/"));
        Assert.Equal("/admin", outside.Headers.Location?.OriginalString);
        var login = await client.PostAsync("/admin/login", Form("Username", "admin", "Password", "admin", "ReturnUrl", "/admin/urun"));
        Assert.Equal("/admin/urun", login.Headers.Location?.OriginalString);
        Assert.Contains("Ürünler", await Text(client.GetAsync("/admin/urun")));
        // After the logout path is visited, the cookie no longer grants access, so the protected
        // screen redirects again.
        await client.GetAsync("/admin/cikis");
        Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync("/admin/urun")).StatusCode);
    }

    [Fact]
    public async Task BrandScreen()
    {
        var admin = await Admin();
        // An empty name fails validation and the form comes back, and no row with an empty name is
        // stored.
        Assert.Contains("The Name field is required.", await Text(admin.PostAsync("/admin/marka/yeni", Form("Name", ""))));
        Assert.Empty(new DefaultContext().Brands.Where(b => b.Name == ""));

        // Example: Mavi is created, then edited to Mavi Jeans with isActive set, so its list row
        // renders the name cell followed by Aktif.
        await CreateEditDelete("/admin/marka", ["Name", "Mavi"], db => db.Brands.Single(b => b.Name == "Mavi").ID,
            id => ["ID", $"{id}", "Name", "Mavi Jeans", "isActive", "true"], "<td>Mavi Jeans</td><td>Aktif</td>", "Marka Silindi");
    }

    [Fact]
    public Task CategoryScreen() =>
        CreateEditDelete("/admin/kategori", ["Name", "Bahçe", "isTopMenu", "true"], db => db.Categories.Single(c => c.Name == "Bahçe").ID,
            id => ["ID", $"{id}", "Name", "Bahçe Mobilyası", "isActive", "true", "isTopMenu", "true"], "Bahçe Mobilyası", "Kategori silindi", inShop: true);

    [Fact]
    public Task ProductScreen() =>
        CreateEditDelete("/admin/urun", ["Product.Name", "Termos", "Product.Price", "80", "Product.Pictures", "t.jpg", "Product.isHome", "true"],
            db => db.Products.Single(p => p.Name == "Termos").ID,
            id => ["Product.ID", $"{id}", "Product.Name", "Çelik Termos", "Product.Price", "95.5", "Product.Pictures", "t.jpg", "Product.isActive", "true", "Product.isHome", "true"],
            "Çelik Termos", "Ürün silindi", inShop: true);

    [Fact]
    public Task ProductPictureScreen() =>
        CreateEditDelete("/admin/resim", ["Picture", "on.jpg", "ProductID", "999"], db => db.ProductPictures.Single(p => p.Picture == "on.jpg").ID,
            id => ["ID", $"{id}", "ProductID", "999", "Picture", "arka.jpg"], "arka.jpg", "Resim silindi", list: "/admin/resim?productid=999");

    [Fact]
    public Task SlideScreen() =>
        CreateEditDelete("/admin/slayt", ["Title", "Yaz", "Picture", "yaz.jpg"], db => db.Slides.Single(s => s.Title == "Yaz").ID,
            id => ["ID", $"{id}", "Title", "Yaz Fırsatı", "Picture", "yaz.jpg", "isActive", "true"], "Yaz Fırsatı", "Slide silindi", inShop: true);
}
