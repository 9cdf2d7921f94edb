/*
 * Admin-area create, edit and delete endpoints for slides, all behind [Authorize]. GET actions
 * render views, and Edit places the slide from Service.SlideService.GetActive into ViewBag. POST
 * New and Edit pass the bound Slide to the service and redirect to the listing. Delete removes by
 * id and returns a short text instead of a page.
 */
using Divisima.BL;
using Divisima.DAL.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Divisima.WebUI.Areas.admin.Controllers;

[Area("admin")]
[Authorize]
public class SlideController : Controller
{
    [Route("/admin/slayt")]
    public IActionResult Index()
    {
        return View();
    }


    [Route("/admin/slayt/yeni")]
    public IActionResult New()
    {
        return View();
    }

    [Route("/admin/slayt/yeni")]
    [HttpPost]
    public async Task<IActionResult> New(Slide model)
    {
        await Service.SlideService.AddAsync(model);
        return RedirectToAction("Index");
    }

    [Route("/admin/slayt/duzenle")]
    public IActionResult Edit(int id)
    {
        ViewBag.Slide = Service.SlideService.GetActive(id);
        return View();
    }

    [Route("/admin/slayt/duzenle")]
    [HttpPost]
    public async Task<IActionResult> Edit(Slide model)
    {
        // The key passed to UpdateAsync is the posted model's own ID.
        await Service.SlideService.UpdateAsync(model, model.ID);
        return RedirectToAction("Index");
    }

    [Route("/admin/slayt/sil")]
    [HttpPost]
    public async Task<string> Delete(int id)
    {
        await Service.SlideService.RemoveAsync(id);
        return "Slide silindi";
    }
}
