/*
 * Serves the product detail page by ID and picks a few related products from the same category.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Divisima.DAL;
using Divisima.DAL.Entities;
using Divisima.WebUI.ViewModels;

namespace Divisima.WebUI.Controllers
{
    public class ProductController : Controller
    {

        public IActionResult Index()
        {
            return View();
        }

        [Route("/detay/{name}-{id}")]
        public IActionResult Detail(string name, int id)
        {
            DefaultContext db = new DefaultContext();
            // Only the id is used for the lookup, so the name segment of the URL is ignored, and
            // inactive products are treated as missing.
            Product product = db.Products.FirstOrDefault(p => p.ID == id && p.isActive)!;
            if (product == null)
            {
                return Redirect("/Error/404");
            }

            ProductVM viewModel = new ProductVM
            {
                Product = product,
                RelatedProducts = db.Products.Where(p => p.isActive && p.CatgeoryID == product.CatgeoryID && p.ID != product.ID).OrderByDescending(q => Guid.NewGuid()).Take(5)
            };
            return View(viewModel);
        }

    }
}
