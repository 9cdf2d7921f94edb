/*
 * Links one picture file name to a product through ProductID.
 */
namespace Divisima.DAL.Entities;

public class ProductPicture
{
    public int ID { get; set; }
    public int ProductID { get; set; }
    public string Picture { get; set; } = null!;
}
