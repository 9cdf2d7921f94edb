/*
 * Holds an order's date, status, name, phone and address; its lines reference OrderID.
 */
namespace Divisima.DAL.Entities;

public class Order
{
    public int OrderID { get; set; }
    public DateTime OrderDate { get; set; }
    public Status Status { get; set; }
    public string Name { get; set; } = null!;
    public string Phone { get; set; } = null!;
    public string Address { get; set; } = null!;
}
