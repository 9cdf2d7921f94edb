/*
 * Admin-area create, edit and delete endpoints for products, all behind [Authorize]. GET actions
 * render views, and Edit loads the product into ViewBag. POST actions take the Product out of the
 * posted ProductVM, pass it to Service.ProductService and redirect to the listing, while Delete
 * returns a text message instead.
 */
using Divisima.BL;
using Divisima.WebUI.Areas.admin.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Divisima.WebUI.Areas.admin.Controllers;
[Area("admin")]
[Authorize]
public class ProductController : Controller
{
    [Route("/admin/urun")]
    public IActionResult Index()
    {
        return View();
    }

    [Route("/admin/urun/yeni")]
    public IActionResult New()
    {
        return View();
    }

    [Route("/admin/urun/yeni")]
    [HttpPost]
    public async Task<IActionResult> New(ProductVM model)
    {
        await Service.ProductService.AddAsync(model.Product);
        return RedirectToAction("Index");
    }

    [Route("/admin/urun/duzenle")]
    public IActionResult Edit(int id)
    {
        ViewBag.Product = Service.ProductService.GetActive(id);
        return View();
    }

    [Route("/admin/urun/duzenle")]
    [HttpPost]
    public async Task<IActionResult> Edit(ProductVM model)
    {
        // Both the entity and its update key are read from model.Product, so the edit form must
        // carry the product's ID.
        await Service.ProductService.UpdateAsync(model.Product, model.Product.ID);
        return RedirectToAction("Index");
    }

    [Route("/admin/urun/sil")]
    [HttpPost]
    public async Task<string> Delete(int id)
    {
        await Service.ProductService.RemoveAsync(id);
        return "Ürün silindi";
    }
}
