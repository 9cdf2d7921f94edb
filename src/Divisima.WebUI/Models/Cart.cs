/*
 * One basket line as stored in the cookie JSON, where ID holds the product ID.
 */
namespace Divisima.WebUI.Models
{
	public class Cart
	{
		public int ID { get; set; }
		public string Name { get; set; } = null!;
		public decimal Price { get; set; }
		public string Picture { get; set; } = null!;
		public int Quantity { get; set; }
	}
}
