/*
 * Maps the shop's tables to PostgreSQL through Npgsql, using a static connection string that must
 * be set before the first context is built. Each context reads that string when it is configured.
 * The services create a fresh context per call, so every call gets its own change tracking.
 */
using Divisima.DAL.Entities;
using Microsoft.EntityFrameworkCore;

namespace Divisima.DAL;

public class DefaultContext : DbContext
{
    // Program.cs sets it from the ConnectionStrings:Default setting
    public static string ConnectionString { get; set; } = null!;

    public DbSet<Brand> Brands { get; set; }
    public DbSet<Category> Categories { get; set; }
    public DbSet<Product> Products { get; set; }
    public DbSet<ProductPicture> ProductPictures { get; set; }
    public DbSet<Slide> Slides { get; set; }
    public DbSet<Order> Orders { get; set; }
    public DbSet<OrderDetail> OrderDetails { get; set; }
    public DbSet<User> Users { get; set; }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // This runs for each new context, so a later change to ConnectionString reaches only
        // contexts built after it.
        optionsBuilder.UseNpgsql(ConnectionString);
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // CartController stores DateTime.Now, which a timestamptz column refuses
        modelBuilder.Entity<Order>().Property(o => o.OrderDate).HasColumnType("timestamp without time zone");
    }
}
