/*
 * Reads a custom attribute from the member picked by a lambda such as x => x.Name.
 */
using System.Linq.Expressions;
using System.Reflection;

namespace System
{
    public static class Attributes
    {

        public static TAttribute GetPropertyAttribute<T, TProperty, TAttribute>(Expression<Func<T, TProperty>> propertySelector, bool inherit = false) where TAttribute : Attribute
        {
            // Only a direct member access is accepted; any other lambda body throws.
            if (!(propertySelector.Body is MemberExpression member))
                throw new ArgumentException("expression must select a property");

            return member.Member.GetCustomAttribute<TAttribute>(inherit);
        }


    }
}
