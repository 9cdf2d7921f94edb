/*
 * Holds a city's numeric ID and its name.
 */
namespace Divisima.DAL.Entities;

public class City
{
    public int ID { get; set; }
    public string Name { get; set; } = null!;
}
