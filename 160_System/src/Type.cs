using System.Linq.Expressions;
using System.Reflection;

namespace System
{
    /// <summary>
    /// Only a member-access body is accepted. For x =&gt; x.A.B the member is B. A boxing
    /// conversion, as in Func&lt;T, object&gt;, wraps the body in a conversion and throws here.
    /// </summary>
    public static class Type<T>
    {
        /// <summary>
        /// Returns the member selected by the given expression.
        /// </summary>
        public static MemberInfo MemberGet<TMember>(Expression<Func<T, TMember>> memberSelector) =>
            memberSelector.Body is MemberExpression expression ? expression.Member :
            throw new ArgumentException("expression must select a property");
    }
}
