/*
 * Card number formats. Each member has an explicit number, so reordering the declarations changes
 * no value.
 */
namespace dralaria.boilerplate.data.enumeration
{
    public enum CardFormat
    {
        Default = 0,
        Wiegand26 = 1,
        Hex = 2,
        Formatted = 3,
        Byte = 4,
        Format0 = 5
    }
}
