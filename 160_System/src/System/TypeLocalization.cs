/*
 * Gets a display title for the member chosen by a lambda such as x => x.Name. Without a culture it
 * uses the attribute's value across available cultures, and with one it uses that culture's value.
 * It falls back to the member name when either is absent.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace System.System
{
    public static class TypeLocalization<T>
    {
        public static LocalizedString MemberLocalizedTitleGet<TProperty>(Expression<Func<T, TProperty>> memberSelector, CultureInfo culture = null)
        {
            if( !(memberSelector.Body is MemberExpression me) )
                throw new ArgumentException("expression must select member");

            return culture.IsNull()
                       ? me.Member.GetCustomAttribute<TitleLocalizedAttribute>()?.AvailableCulturesValueGet(me.Member.Name)
                      ?? me.Member.Name
                       : me.Member.GetCustomAttribute<TitleLocalizedAttribute>()?.ValueGet(me.Member.Name, culture) 
                      ?? me.Member.Name;
        }
    }
}
