/*
 * Serves the admin dashboard and handles cookie sign-in and sign-out. The class-level [Authorize]
 * guards the dashboard and logout, while both Login actions opt out with [AllowAnonymous]. A
 * posted login hashes the password, looks up a matching user, and rejects unknown, unconfirmed or
 * non-admin accounts with a TempData message on the same view. Otherwise it issues an
 * authentication cookie carrying the user's details as claims and redirects.
 */
using Divisima.BL;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using System.Security.Claims;

namespace Divisima.WebUI.Areas.admin.Controllers;

[Area("admin")]
[Authorize]
public class HomeController : Controller
{
    [Route("/admin")]
    public IActionResult Index()
    {
        return View();
    }


    [Route("/admin/login")]
    [AllowAnonymous]
    public IActionResult Login(string ReturnUrl)
    {
        return View();
    }

    [Route("/admin/login")]
    [HttpPost]
    [AllowAnonymous]
    public async Task<IActionResult> Login(string Username, string Password, string ReturnUrl)
    {
        // The lookup matches against the stored hash, so the plain password is hashed first; a
        // wrong username and a wrong password both yield null.
        string hashPassword = PasswordHashService.HashPassword(Password);
        Divisima.DAL.Entities.User user = Service.UserService.GetByUsernameAndPassword(Username, hashPassword);

        #region Validate User
        if (user is null)
        {
            TempData["Message"] = "Kullanıcı adı ve/veya şifre hatalı.";
            return View();

        }
        // The checks run in order, so an unconfirmed account is reported before its role is looked
        // at.
        if (user is not null && user.IsConfirm == false)
        {
            TempData["Message"] = "Hesabınıza girmek için mail adresinizi onaylamalısınız.";
            return View();

        }
        if (user is not null && user.RoleId != (int)Divisima.BL.Enums.Role.ADMIN)
        {
            TempData["Message"] = "Bu alana girmek için yetkiniz bulunmamaktadır";
            return View();

        }

        #endregion
        //giriş bilgisi cookies üzerinde tutulur
        List<System.Security.Claims.Claim> claims = new()
        {
            new System.Security.Claims.Claim(type:System.Security.Claims.ClaimTypes.NameIdentifier, value:user.Id.ToString()),
            new System.Security.Claims.Claim(type:System.Security.Claims.ClaimTypes.Name, value:user.Fullname),
            new System.Security.Claims.Claim(type:System.Security.Claims.ClaimTypes.MobilePhone, value:user.Phone),
            new System.Security.Claims.Claim(type:System.Security.Claims.ClaimTypes.Email, value:user.Email),
            new System.Security.Claims.Claim(type:System.Security.Claims.ClaimTypes.UserData, value:user.Picture),
            new System.Security.Claims.Claim(type:System.Security.Claims.ClaimTypes.GroupSid, value:user.RoleId.ToString())

        };
        // Giving the identity an authentication type makes it count as authenticated; without one
        // the principal would be anonymous.
        ClaimsIdentity claimsIdentity = new ClaimsIdentity(claims, CookieAuthenticationDefaults.AuthenticationScheme);
        AuthenticationProperties authenticationProperties = new()
        {
            AllowRefresh = true
        };
        await HttpContext.SignInAsync(CookieAuthenticationDefaults.AuthenticationScheme,
            new ClaimsPrincipal(claimsIdentity), authenticationProperties);

        // Url.IsLocalUrl is false for null, empty or off-site values, so a missing ReturnUrl falls
        // back to the admin Index and only same-site paths are followed.
        if(!Url.IsLocalUrl(ReturnUrl))
            return RedirectToAction("Index");
        else
            return Redirect(ReturnUrl);
    }

    [Route("/admin/cikis")]
    public async Task<IActionResult> LogOut()
    {
        // With no scheme argument the default sign-out scheme is used; the redirect then targets
        // Index, which itself requires authentication.
        await HttpContext.SignOutAsync();
        return RedirectToAction("index");
    }
}
