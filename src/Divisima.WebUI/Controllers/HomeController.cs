/*
 * Builds the home page from active slides and two product lists, each holding the eight highest-ID
 * products that are active and flagged for the home page. Both lists come from the same query.
 */
using Divisima.DAL;
using Divisima.DAL.Entities;
using Divisima.WebUI.Models;
using Divisima.WebUI.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Divisima.WebUI.Controllers
{
    public class HomeController : Controller
    {
        public IActionResult Index()
        {
            DefaultContext db = new DefaultContext();
            IndexVM vM = new IndexVM
            {
                Slides=db.Slides.Where(s=>s.isActive),
                LatestProducts=db.Products.Where(p=>p.isActive && p.isHome).OrderByDescending(p=>p.ID).Take(8),
                BestSalesProducts=db.Products.Where(p=>p.isActive && p.isHome).OrderByDescending(p=>p.ID).Take(8)
            };
            return View(vM);
        }
    }
}
