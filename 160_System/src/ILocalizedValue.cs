/*
 * Returns a value for a culture; the culture parameter defaults to null.
 */
using System.Globalization;

namespace System
{
    public interface ILocalizedValue<out T>
    {
        T GetValue(CultureInfo culture = default);
    }
}
