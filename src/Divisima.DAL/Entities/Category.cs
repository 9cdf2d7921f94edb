/*
 * Holds a category's name, active flag and top-menu flag.
 */
namespace Divisima.DAL.Entities;

public class Category
{
    public int ID { get; set; }
    public string Name { get; set; } = null!;
    public bool isActive { get; set; }
    public bool isTopMenu { get; set; }
}
