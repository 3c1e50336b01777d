using System.Reflection;
using System.Linq.Expressions;
namespace dralaria.lib.onvif
{
	/// <summary>
	/// Contains Extension methods for Symbols
	/// </summary>
	public static class SymbolExtensions
	{
		/// <summary>
		/// Gets the MethodInfo for the given method Call expression.
		/// </summary>
		/// <param name="expression">Lambda Expression with a Method call as body.</param>
		/// <returns>Methodinfo for the given Method call.</returns>
		public static MethodInfo GetMethodInfo(Expression<System.Action> expression)
		{
			// The call in the lambda is never executed, so placeholder arguments such as null are
			// fine.
			return GetMethodInfo((LambdaExpression)expression);
		}

		/// <summary>
		/// Gets the MethodInfo for the given method Call expression.
		/// </summary>
		/// <typeparam name="T">Type of the argument.</typeparam>
		/// <param name="expression">Lambda Expression with a Method call as body.</param>
		/// <returns>Methodinfo for the given Method call.</returns>
		public static MethodInfo GetMethodInfo<T>(Expression<System.Action<T>> expression)
		{
			return GetMethodInfo((LambdaExpression)expression);
		}

		/// <summary>
		/// Gets the MethodInfo for the given method Call expression.
		/// </summary>
		/// <typeparam name="T">Type of the argument.</typeparam>
		/// <typeparam name="TResult">Return type of the method.</typeparam>
		/// <param name="expression">Lambda Expression with a Method call as body.</param>
		/// <returns>Methodinfo for the given Method call.</returns>
		public static MethodInfo GetMethodInfo<T, TResult>(Expression<System.Func<T, TResult>> expression)
		{
			return GetMethodInfo((LambdaExpression)expression);
		}

		/// <summary>
		/// Gets the Methodinfo for the given method call.
		/// </summary>
		/// <param name="expression">Expression with body as a method call.</param>
		/// <returns>Methodinfo for the given call.</returns>
		public static MethodInfo GetMethodInfo(LambdaExpression expression)
		{
			// Only the outermost body is inspected, so a conversion or property access wrapped
			// around the call is rejected.
			MethodCallExpression outermostExpression = expression.Body as MethodCallExpression;

			if (outermostExpression == null)
			{
				// Thrown when the lambda body is anything other than a single method call.
				throw new System.ArgumentException("Invalid Expression. Expression should consist of a Method call only.");
			}

			// Returns the method as declared on the interface or type named in the expression,
			// which callers use to pick the SOAP action.
			return outermostExpression.Method;
		}
	}
}
