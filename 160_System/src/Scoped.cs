namespace System
{
	/// <summary>
	/// Runs the initializer at construction and the finalizer on the first Dispose call only. If
	/// the finalizer throws, the flag stays unset.
	/// </summary>
	public class Scoped : IDisposable
	{
		private bool _disposed;
		private readonly Action _finalizer;

		public Scoped(Action initializer, Action finalizer)
		{
			initializer?.Invoke();
			_finalizer = finalizer;
		}

		public void Dispose()
		{
			if (_disposed is false)
			{
				_finalizer?.Invoke();
				_disposed = true;
			}
		}
	}
}
