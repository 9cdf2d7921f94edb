/*
 * Holds a product's name, price, pictures text, category number, active flag and home-page flag.
 */
namespace Divisima.DAL.Entities;

public class Product
{
    public int ID { get; set; }
    public string Name { get; set; } = null!;
    public decimal Price { get; set; }
    public string Pictures { get; set; } = null!;
    public int CatgeoryID { get; set; }
    public bool isActive { get; set; }
    public bool isHome { get; set; }
}
