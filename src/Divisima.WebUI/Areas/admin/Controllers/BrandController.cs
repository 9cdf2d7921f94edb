/*
 * Admin create, edit and delete actions for brands, all behind authorization and routed under
 * /admin/marka. Each action opens its own DefaultContext, so requests share no state apart from
 * TempData messages that the list view can show after a redirect. Create and edit follow
 * post-redirect-get: a successful POST saves and then redirects to Index. A failed lookup or
 * failed validation renders the form again instead. Delete is a POST that answers with a plain
 * text message rather than a view.
 */
using Divisima.DAL;
using Divisima.DAL.Entities;
using Divisima.WebUI.Tools;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Divisima.WebUI.Areas.admin.Controllers
{
    [Area("admin")]
    [Authorize]
    public class BrandController : Controller
    {
        [Route("/admin/marka")]
        public IActionResult Index()
        {
            DefaultContext db = new DefaultContext();
            // Lists every brand, active or not, because the DbSet is passed to the view
            // unfiltered.
            return View(db.Brands);
        }

        [Route("/admin/marka/yeni")]
        public IActionResult New()
        {
            return View();
        }



        [Route("/admin/marka/yeni")]
        [HttpPost]
        public async Task<IActionResult> New(Brand model)
        {
            if (!ModelState.IsValid)
            {
                return View();

            }

            DefaultContext db = new DefaultContext();
            db.Brands.Add(model);
            await db.SaveChangesAsync();

            // The Index view reads this after the redirect, since TempData keeps the value across
            // the redirect until it is read.
            TempData["Mesaj"] = "YeniMarkaEklendi";
            return RedirectToAction(nameof(Index));

        }

        [Route("/admin/marka/duzenle")]
        public IActionResult Edit(int id)
        {
            DefaultContext db = new DefaultContext();
            var editbrand = db.Brands.Find(id);
            if (editbrand == null)
            {
                return RedirectToAction(nameof(Index));
            }
            // Passes the current flag to the edit view alongside the model.
            TempData["isActive"] = editbrand.isActive;
            return View(editbrand);
        }

        [Route("/admin/marka/duzenle")]
        [HttpPost]
        public async Task<IActionResult> Edit(Brand model)
        {
            DefaultContext db = new DefaultContext();
            var editbrand = db.Brands.Find(model.ID);
            if (editbrand != null)
            {

                // Only Name and isActive are copied onto the tracked entity, so any other posted
                // fields never reach the database.
                editbrand.Name = model.Name;
                editbrand.isActive = model.isActive;
                await db.SaveChangesAsync();
                TempData["Guncelle"] = "MarkaGuncellendi";
                return RedirectToAction(nameof(Index));
            }


            return View(model);

        }



        [Route("/admin/marka/sil")]
        [HttpPost]
        public async Task<string> Delete(int id)
        {
            DefaultContext db = new DefaultContext();
            var deletebrand = db.Brands.Find(id);
            if (deletebrand == null)
            {
                return "Ekleme Hatalı!";
            }
            db.Brands.Remove(deletebrand);
            await db.SaveChangesAsync();
            return "Marka Silindi";
        }

    }
}
