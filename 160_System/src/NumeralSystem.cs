/*
 * Number bases whose values equal their radix, 10 and 16, with 0 for undefined.
 */
namespace System
{
    public enum NumeralSystem
    {
        Undefined   = 0,
        Decimal     = 10,
        Hexadecimal = 16
    }
}
