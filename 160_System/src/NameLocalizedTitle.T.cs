/*
 * Builds a name/title pair for one property of T, given a property selector. The JSON property
 * name comes from JsonAttributes<T> and the localized title from TypeLocalization<T> for the given
 * culture, which may be null.
 */
using System.Json.Serialization;
using System.Linq.Expressions;
using Newtonsoft.Json;

namespace System
{
	public static class NameLocalizedTitle<T>
	{
		public static NameLocalizedTitle NameLocalizedTitleGet<TProperty>(Expression<Func<T, TProperty>> propertySelector, Globalization.CultureInfo culture = null) => new NameLocalizedTitle
		{
			Name = JsonAttributes<T>.GetPropertyName(propertySelector),
			Title = System.TypeLocalization<T>.MemberLocalizedTitleGet(propertySelector, culture),
		};
	}
}
