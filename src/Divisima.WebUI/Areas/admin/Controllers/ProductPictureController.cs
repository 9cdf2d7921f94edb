/*
 * Admin-area create, edit and delete endpoints for the pictures of one product, all behind
 * [Authorize]. The product id is carried through every step: the Index and New GETs pass it to
 * their views via ViewBag. After an add or update, the redirect puts model.ProductID back into the
 * route, so the listing stays on that product. Delete takes only the picture id and returns a text
 * message.
 */
using Divisima.BL;
using Divisima.DAL.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Divisima.WebUI.Areas.admin.Controllers;

[Area("admin")]
[Authorize]
public class ProductPictureController : Controller
{
    [Route("/admin/resim")]
    public IActionResult Index(int productid)
    {
        ViewBag.ProductId = productid;
        return View();
    }

    [Route("/admin/resim/yeni")]
    public IActionResult New(int productid)
    {
        ViewBag.ProductId = productid;
        return View();
    }

    [Route("/admin/resim/yeni")]
    [HttpPost]
    public async Task<IActionResult> New(ProductPicture model)
    {
        await Service.ProductPictureService.AddAsync(model);
        // The anonymous object supplies the productid value that Index(int productid) binds.
        return RedirectToAction("Index", new { productid = model.ProductID });
    }

    [Route("/admin/resim/duzenle")]
    public IActionResult Edit(int id)
    {
        ViewBag.ProductPicture = Service.ProductPictureService.GetActive(id);
        return View();
    }

    [Route("/admin/resim/duzenle")]
    [HttpPost]
    public async Task<IActionResult> Edit(ProductPicture model)
    {
        await Service.ProductPictureService.UpdateAsync(model, model.ID);
        return RedirectToAction("Index", new { productid = model.ProductID });
    }

    [Route("/admin/resim/sil")]
    [HttpPost]
    public async Task<string> Delete(int id)
    {
        await Service.ProductPictureService.RemoveAsync(id);
        return "Resim silindi";
    }
}
