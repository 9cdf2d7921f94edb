/*
 * Holds a brand's name and whether it is active.
 */
namespace Divisima.DAL.Entities;

public class Brand
{
    public int ID { get; set; }
    public string Name { get; set; } = null!;
    public bool isActive { get; set; }
}
