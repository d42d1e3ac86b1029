/*
 * Turns an int into a nullable int, mapping zero to null.
 */
namespace ERP_Frontend.Shared.Extensions;

public static class IntExtensions
{
    public static int? NullIfZero(this int value)
    {
        return value == 0 ? null : value;
    }
}
