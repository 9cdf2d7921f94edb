/*
 * Lists order states; its sole member Hazırlanıyor has value zero.
 */
namespace Divisima.DAL.Entities;

public enum Status
{
    Hazırlanıyor
}
