using System;

namespace System
{
	public static class SafeSelector
    {
		/// <summary>
		/// Returns the selector's result. On any exception it passes the exception to the optional
		/// handler and returns default(TResult).
		/// </summary>
		public static TResult Select<TResult>(Func<TResult> selector, Action<Exception> exceptionHandler = default)
		{
			try
			{
				return selector();
			}
			catch (Exception e)
			{
				exceptionHandler?.Invoke(e);
				return default;
			}
		}
	}
}
