/*
 * Names the role number that User.RoleId holds for administrators.
 */
namespace Divisima.BL.Enums;

public enum Role
{
    ADMIN = 1
}
