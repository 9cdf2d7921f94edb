/*
 * Holds a product, the brand and category lists the admin product form offers, and the array of
 * category IDs the form posts back.
 */
using Divisima.DAL.Entities;

namespace Divisima.WebUI.Areas.admin.ViewModels
{
	public class ProductVM
	{
        public Product Product { get; set; }= null!;
        public IEnumerable<Brand>  Brands { get; set; }= null!;
		public List<Category> Categories { get; set; }= null!;
		public int[] CategoriyIDs { get; set; } = null!;
    }
}
