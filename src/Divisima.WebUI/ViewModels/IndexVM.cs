/*
 * Carries the slides and the two product lists that the home page displays.
 */
using Divisima.DAL.Entities;

namespace Divisima.WebUI.ViewModels
{
	public class IndexVM
	{
		public IEnumerable<Slide>Slides { get; set; } = null!;
		public IEnumerable<Product>LatestProducts { get; set; } = null!;
		public IEnumerable<Product>BestSalesProducts { get; set; } = null!;
	}
}
