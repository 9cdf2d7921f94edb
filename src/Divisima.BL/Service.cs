/*
 * Holds one shared service instance per entity type, created once on first use of the class and
 * reused by every caller.
 */
using Divisima.DAL.Entities;

namespace Divisima.BL;

public static class Service
{
    public static GenericService<Category> CategoryService { get; } = new();
    public static GenericService<Product> ProductService { get; } = new();
    public static GenericService<ProductPicture> ProductPictureService { get; } = new();
    public static GenericService<Slide> SlideService { get; } = new();
    public static UserService UserService { get; } = new();
}
