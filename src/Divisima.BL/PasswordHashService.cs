/*
 * Turns a password into the upper-case hex SHA-256 digest of its UTF-8 bytes.
 */
using System.Security.Cryptography;
using System.Text;

namespace Divisima.BL;

public static class PasswordHashService
{
    public static string HashPassword(string password)
    {
        return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(password)));
    }
}
