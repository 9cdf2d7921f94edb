/*
 * Holds a home-page slide's title, picture and active flag.
 */
namespace Divisima.DAL.Entities;

public class Slide
{
    public int ID { get; set; }
    public string Title { get; set; } = null!;
    public string Picture { get; set; } = null!;
    public bool isActive { get; set; }
}
