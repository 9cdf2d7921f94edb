/*
 * Holds one order line: product, quantity and the price charged at checkout.
 */
namespace Divisima.DAL.Entities;

public class OrderDetail
{
    public int OrderDetailID { get; set; }
    public int OrderID { get; set; }
    public int ProductID { get; set; }
    public int Quantity { get; set; }
    public decimal ProductPrice { get; set; }
}
