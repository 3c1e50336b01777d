/*
 * Keeps a set of distinct delegates and raises hooks on the empty-to-one and one-to-empty
 * transitions. The typed subclasses expose adding and removing through + and -.
 */
using System.Collections.Generic;

namespace System
{
	public abstract class ObservableDelegateBase<T>
	{
		public Action OnFirstSubscriber { get; set; }
		public Action OnLastSubscriber { get; set; }

		protected readonly HashSet<T> _invocationList = new HashSet<T>();

		public ObservableDelegateBase() {}

		/// <summary>
		/// These constructors fill the set directly, so neither hook fires, and the copy
		/// constructor does not carry over the other instance's hooks.
		/// </summary>
		public ObservableDelegateBase(T value)
		{
			_invocationList.Add(value);
		}

		public ObservableDelegateBase(ObservableDelegateBase<T> other)
		{
			_invocationList.AddRange(other._invocationList);
		}

		public int Count => _invocationList.Count;

		protected void Add(T value)
		{
			var p = _invocationList.Count;
			_invocationList.Add(value);
			var n = _invocationList.Count;

			// Adding a delegate that is already present leaves the count unchanged, so the hook
			// fires only for a real 0 to 1 change.
			if (p is 0 && n is 1) OnFirstSubscriber?.Invoke();
		}

		protected void Remove(T value)
		{
			var p = _invocationList.Count;
			_invocationList.Remove(value);
			var n = _invocationList.Count;

			// Removing an absent delegate keeps the count, so the hook fires only when the sole
			// subscriber actually leaves.
			if (p is 1 && n is 0) OnLastSubscriber?.Invoke();
		}
	}
}
