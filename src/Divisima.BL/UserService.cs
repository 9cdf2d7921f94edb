/*
 * Returns the first user whose username and password equal the given values, else null.
 */
using Divisima.DAL;
using Divisima.DAL.Entities;

namespace Divisima.BL;

public class UserService
{
    public User? GetByUsernameAndPassword(string username, string password)
    {
        DefaultContext db = new DefaultContext();
        return db.Users.FirstOrDefault(u => u.Username == username && u.Password == password);
    }
}
