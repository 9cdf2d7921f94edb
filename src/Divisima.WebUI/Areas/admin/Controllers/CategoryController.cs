/*
 * Admin-area create, edit and delete endpoints for categories, all behind [Authorize]. GET actions
 * only render views, and Edit first puts the record from GetActive into ViewBag. POST actions hand
 * the bound entity or id to Service.CategoryService, then redirect to the listing, except Delete,
 * which answers with a text message.
 */
using Divisima.BL;
using Divisima.DAL.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Divisima.WebUI.Areas.admin.Controllers;

[Area("admin")]
[Authorize]
public class CategoryController : Controller
{
    [Route("/admin/kategori")]
    public IActionResult Index()
    {
        return View();
    }


    [Route("/admin/kategori/yeni")]
    public IActionResult New()
    {
        return View();
    }

    [Route("/admin/kategori/yeni")]
    [HttpPost]
    public async Task<IActionResult> New(Category model)
    {
        await Service.CategoryService.AddAsync(model);
        return RedirectToAction("Index");
    }

    [Route("/admin/kategori/duzenle")]
    public IActionResult Edit(int id)
    {
        ViewBag.Category = Service.CategoryService.GetActive(id);
        return View();
    }

    [Route("/admin/kategori/duzenle")]
    [HttpPost]
    public async Task<IActionResult> Edit(Category model)
    {
        // The key for the update comes from the posted model's own ID, so the edit form has to
        // send it back.
        await Service.CategoryService.UpdateAsync(model, model.ID);
        return RedirectToAction("Index");
    }

    [Route("/admin/kategori/sil")]
    [HttpPost]
    public async Task<string> Delete(int id)
    {
        await Service.CategoryService.RemoveAsync(id);
        return "Kategori silindi";
    }
}
