namespace Divisima.Tests;

[Collection("site")]
public class AdminTests(SiteFixture site)
{
    [Fact]
    public async Task AdminLoginGoesToDashboard()
    {
        var response = await site.Client().PostAsync("/admin/login", SiteFixture.Form("Username", "admin", "Password", "admin", "ReturnUrl", ""));
        Assert.Equal("/admin", response.Headers.Location?.OriginalString);
    }
}
