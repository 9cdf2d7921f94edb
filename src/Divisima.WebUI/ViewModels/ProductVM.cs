/*
 * Holds the product shown on the detail page and its related products.
 */
using Divisima.DAL.Entities;

namespace Divisima.WebUI.ViewModels
{
    public class ProductVM
    {
        public Product Product { get; set; } = null!;
        public IEnumerable<Product> RelatedProducts { get; set; } = null!;
    }
}
