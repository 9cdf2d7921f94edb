/*
 * Configures MVC with cookie sign-in and then starts the site. The cookie handler sends
 * unauthenticated requests for protected pages to /admin/login. Before building the app, it sets
 * the shared connection string. When EnsureCreated makes a fresh database, it also seeds an
 * administrator whose password is hashed from the AdminPassword setting.
 */
using Divisima.BL;
using Divisima.BL.Enums;
using Divisima.DAL;
using Divisima.DAL.Entities;
using Microsoft.AspNetCore.Authentication.Cookies;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllersWithViews();
builder.Services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme)
    .AddCookie(options => options.LoginPath = "/admin/login");

DefaultContext.ConnectionString = builder.Configuration.GetConnectionString("Default")!;
DefaultContext db = new DefaultContext();
if (db.Database.EnsureCreated())
{
    db.Users.Add(new User
    {
        Username = "admin",
        Password = PasswordHashService.HashPassword(builder.Configuration["AdminPassword"]!),
        Fullname = "Yönetici",
        Phone = "",
        Email = "admin@divisima.example",
        Picture = "",
        RoleId = (int)Role.ADMIN,
        IsConfirm = true
    });
    db.SaveChanges();
}

var app = builder.Build();

app.UseRouting();
// Authentication must run before authorization so that the cookie's user is known when access is
// checked.
app.UseAuthentication();
app.UseAuthorization();
app.MapControllerRoute("default", "{controller=Home}/{action=Index}/{id?}");

app.Run();

public partial class Program { }
