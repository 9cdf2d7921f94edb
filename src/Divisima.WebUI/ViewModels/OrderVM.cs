/*
 * The checkout form model: Carts is filled from the cookie on the server, while Order is bound
 * from the posted form.
 */
using Divisima.DAL.Entities;
using Divisima.WebUI.Models;

namespace Divisima.WebUI.ViewModels
{
	public class OrderVM
	{
		public List<Cart> Carts { get; set; } = null!;
		public Order Order { get; set; } = null!;
		public IEnumerable<City> Cities { get; set; } = null!;
	}
}
