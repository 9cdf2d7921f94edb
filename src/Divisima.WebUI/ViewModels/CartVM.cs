/*
 * Pairs the cookie basket lines with the active products for the basket page.
 */
using Divisima.DAL.Entities;
using Divisima.WebUI.Models;

namespace Divisima.WebUI.ViewModels
{
    public class CartVM
    {
        public List<Cart> Carts { get; set; } = null!;
        public IEnumerable<Product> Products { get; set; } = null!;
    }
}
