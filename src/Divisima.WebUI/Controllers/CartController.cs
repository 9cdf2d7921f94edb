/*
 * Keeps the shopping basket in the ProductsBasket cookie as a JSON list of Cart items and turns it
 * into an order at checkout. Every action repeats the same read: a missing or blank cookie gives
 * an empty list, and otherwise the JSON is deserialized. Adding and removing rewrite the whole
 * list back to the cookie with a 30-day expiry. The completing POST saves an Order, then one
 * OrderDetail per item, and deletes the cookie. A cookie item's ID is the product ID, which is how
 * entries are matched and priced.
 */
using System;
using Divisima.DAL;
using Divisima.DAL.Entities;
using Divisima.WebUI.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System.Web;
using Divisima.WebUI.Tools;
using Divisima.WebUI.Models;
using System.Security.Cryptography;

namespace Divisima.WebUI.Controllers
{
    public class CartController : Controller
    {

        [Route("/sepetim")]
        public IActionResult Index()
        {
            DefaultContext db = new DefaultContext();
            List<Cart> carts = new List<Cart>();

            if (HttpContext.Request.Cookies["ProductsBasket"] != null)
            {
                if (!string.IsNullOrWhiteSpace(HttpContext.Request.Cookies["ProductsBasket"]))
                {
                    carts = JsonConvert.DeserializeObject<List<Cart>>(HttpContext.Request.Cookies["ProductsBasket"])!;
                }

            }
            CartVM vm = new CartVM()
            {
                Carts = carts,
                Products=db.Products.Where(p=>p.isActive)
            };
            return View(vm);
        }


        [Route("/sepetim/sayiver")]
        public int GetCartCount()
        {
            List<Cart> carts = new List<Cart>();

            if (HttpContext.Request.Cookies["ProductsBasket"] != null)
            {
                if (!string.IsNullOrWhiteSpace(HttpContext.Request.Cookies["ProductsBasket"]))
                {
                    carts = JsonConvert.DeserializeObject<List<Cart>>(HttpContext.Request.Cookies["ProductsBasket"])!;
                }

            }
            // Counts basket lines, not units: two of one product plus one of another gives 2.
            return carts.Count;
        }

        [Route("/sepetim/sil")]
        public string RemoveCart(int productid)
        {
            List<Cart> carts = new List<Cart>();
            if (HttpContext.Request.Cookies["ProductsBasket"] != null)
            {
                if (!string.IsNullOrWhiteSpace(HttpContext.Request.Cookies["ProductsBasket"]))
                {
                    carts = JsonConvert.DeserializeObject<List<Cart>>(HttpContext.Request.Cookies["ProductsBasket"])!;
                }

            }

            // Matches on the product ID; when nothing matches, the list is written back unchanged.
            var cart = carts.FirstOrDefault(c => c.ID == productid);
            if (cart != null)
            {
                carts.Remove(cart);
            }

            //cookie Datasını temzileme 

            HttpContext.Response.Cookies.Append("ProductsBasket", JsonConvert.SerializeObject(carts), new CookieOptions
            {
                Expires = DateTimeOffset.Now.AddDays(30)
            });

            // Returns the removed item's name, or an empty string when nothing was removed.
            return cart?.Name ?? string.Empty;
        }


        
        [Route("/sepetim/ekle")]
        public string AddCart(int productid,int quantity)
        {
            DefaultContext db = new DefaultContext();
            List<Cart> carts = new List<Cart>();
            if (HttpContext.Request.Cookies["ProductsBasket"] != null)
            {
                if (!string.IsNullOrWhiteSpace(HttpContext.Request.Cookies["ProductsBasket"]))
                {
                     carts = JsonConvert.DeserializeObject<List<Cart>>(HttpContext.Request.Cookies["ProductsBasket"])!;
                }

            }

            var product = db.Products.FirstOrDefault(p => p.ID == productid);

            // Adding an item that is already in the basket raises its quantity, so 2 in the cookie
            // plus a quantity of 3 gives 5 on one line.
            var basketProduct=carts.FirstOrDefault(c=>c.ID==productid);

            //Sepetin içersinde ürün varsa adet arttırma 
            //Yoksa yeni Sepete ekleme
            if (basketProduct==null)
            {
                Cart cart = new Cart
                {
                    ID = productid,
                    Name = product!.Name,
                    Picture = product.Pictures,
                    Price = product.Price,
                    Quantity = quantity
                };
                carts.Add(cart);
            }
            else
            {
                basketProduct.Quantity += quantity;
            }


            //Sepet Bilgisi


            HttpContext.Response.Cookies.Append("ProductsBasket", JsonConvert.SerializeObject(carts), new CookieOptions
            {
                Expires = DateTimeOffset.Now.AddDays(30)
            });

            return product!.Name;

        }


        [Route("/sepetim/tamamla")]
        public IActionResult Complete()
        {
            

            return View();
        }

        [Route("/sepetim/tamamla")]
        [HttpPost]
        public async Task<IActionResult> Complete(OrderVM model)
        {
            DefaultContext db = new DefaultContext();
            List<Cart> carts = new List<Cart>();

            if (HttpContext.Request.Cookies["ProductsBasket"] != null)
            {
                if (!string.IsNullOrWhiteSpace(HttpContext.Request.Cookies["ProductsBasket"]))
                {
                    carts = JsonConvert.DeserializeObject<List<Cart>>(HttpContext.Request.Cookies["ProductsBasket"])!;
                    // Carts is filled from the cookie, not from the form. Without a cookie the
                    // order still saves, just with no detail rows.
                    model.Carts = carts;
                }

            }

            // These fields are set on the server or are not posted by the form, so their
            // validation errors are dropped before the rest of the model is checked.
            ModelState.Remove("Order.OrderDate");
            ModelState.Remove("Carts");
            ModelState.Remove("Cities");
            if (!ModelState.IsValid)
            {
                return View(model);
            }

            //Sipariş Kaydı
            model.Order.OrderDate = DateTime.Now;
            model.Order.Status = Status.Hazırlanıyor;

            db.Orders.Add(model.Order);
            // The order is saved before its details because each OrderDetail points at
            // model.Order.OrderID. With a store-generated key, EF Core fills that ID in during
            // this save.
            await db.SaveChangesAsync();


            //Sipariş detayları
            foreach (var cart in carts)
            {

                OrderDetail orderDetail = new OrderDetail
                {
                    OrderID=model.Order.OrderID,
                    ProductID=cart.ID, 
                    Quantity=cart.Quantity,
                    ProductPrice=db.Products.Find(cart.ID)?.Price ?? cart.Price
                };
                db.OrderDetails.Add(orderDetail);
            }
            await db.SaveChangesAsync();

            //Cookie siliyoruz

            HttpContext.Response.Cookies.Delete("ProductsBasket");

            return View();
        }
    }
}
