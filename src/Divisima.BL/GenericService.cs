/*
 * Offers add, lookup, update and delete by primary key for any entity type that DefaultContext
 * maps. Each call opens its own context, so nothing stays tracked between calls. Update and remove
 * first find the stored row, and they do nothing when the key is absent.
 */
using Divisima.DAL;

namespace Divisima.BL;

public class GenericService<T> where T : class
{
    public async Task AddAsync(T model)
    {
        DefaultContext db = new DefaultContext();
        db.Set<T>().Add(model);
        await db.SaveChangesAsync();
    }

    public T? GetActive(int id)
    {
        DefaultContext db = new DefaultContext();
        return db.Set<T>().Find(id);
    }

    public async Task UpdateAsync(T model, int id)
    {
        DefaultContext db = new DefaultContext();
        var stored = db.Set<T>().Find(id);
        if (stored != null)
        {
            // SetValues copies the incoming model's property values onto the tracked row, so only
            // the changed columns are written.
            db.Entry(stored).CurrentValues.SetValues(model);
            await db.SaveChangesAsync();
        }
    }

    public async Task RemoveAsync(int id)
    {
        DefaultContext db = new DefaultContext();
        var stored = db.Set<T>().Find(id);
        if (stored != null)
        {
            db.Set<T>().Remove(stored);
            await db.SaveChangesAsync();
        }
    }
}
