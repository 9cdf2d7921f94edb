/*
 * Holds an account's username, password hash, contact details, role number and confirmation flag;
 * admin login refuses unconfirmed and non-admin accounts.
 */
namespace Divisima.DAL.Entities;

public class User
{
    public int Id { get; set; }
    public string Username { get; set; } = null!;
    public string Password { get; set; } = null!;
    public string Fullname { get; set; } = null!;
    public string Phone { get; set; } = null!;
    public string Email { get; set; } = null!;
    public string Picture { get; set; } = null!;
    public int RoleId { get; set; }
    public bool IsConfirm { get; set; }
}
