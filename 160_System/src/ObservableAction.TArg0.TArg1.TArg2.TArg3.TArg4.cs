/*
 * Five-argument subscriber set that is invoked like an Action. It is a reference type, so += and
 * -= change the instance in place and every holder of that reference sees the change.
 */
namespace System
{
	public class ObservableAction<TArg0, TArg1, TArg2, TArg3, TArg4> :
		ObservableDelegateBase<Action<TArg0, TArg1, TArg2, TArg3, TArg4>>
	{
		public ObservableAction() { }
		public ObservableAction(Action<TArg0, TArg1, TArg2, TArg3, TArg4> value) : base(value) { }
		public ObservableAction(ObservableAction<TArg0, TArg1, TArg2, TArg3, TArg4> other) : base(other) { }

		public void Invoke(TArg0 arg0, TArg1 arg1, TArg2 arg2, TArg3 arg3, TArg4 arg4)
		{
			// A snapshot is taken, so handlers may subscribe or unsubscribe during the call
			// without breaking the loop. The order follows the HashSet, not the order in which
			// handlers subscribed.
			foreach (var subscriber in _invocationList.ToArray())
				subscriber.Invoke(arg0, arg1, arg2, arg3, arg4);
		}

		public static ObservableAction<TArg0, TArg1, TArg2, TArg3, TArg4> operator +(ObservableAction<TArg0, TArg1, TArg2, TArg3, TArg4> lhs, Action<TArg0, TArg1, TArg2, TArg3, TArg4> rhs)
		{
			// A null left side gets a fresh instance through the constructor, which does not fire
			// OnFirstSubscriber.
			if (lhs.IsNotNull()) lhs.Add(rhs);
			else lhs = new ObservableAction<TArg0, TArg1, TArg2, TArg3, TArg4>(rhs);

			return lhs;
		}

		public static ObservableAction<TArg0, TArg1, TArg2, TArg3, TArg4> operator -(ObservableAction<TArg0, TArg1, TArg2, TArg3, TArg4> lhs, Action<TArg0, TArg1, TArg2, TArg3, TArg4> rhs)
		{
			// On null this returns null. Removing the last handler leaves an empty instance rather
			// than null.
			if (lhs.IsNotNull()) lhs.Remove(rhs);

			return lhs;
		}
	}
}
