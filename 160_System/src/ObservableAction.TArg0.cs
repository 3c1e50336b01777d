/*
 * One-argument observable action whose += and -= modify the shared instance. Duplicate delegates
 * are kept once.
 */
namespace System
{
	public class ObservableAction<TArg0> :
		ObservableDelegateBase<Action<TArg0>>
	{
		public ObservableAction() { }
		public ObservableAction(Action<TArg0> value) : base(value) { }
		public ObservableAction(ObservableAction<TArg0> other) : base(other) { }

		public void Invoke(TArg0 arg0)
		{
			// The copy lets handlers change subscriptions mid-call. The order is unspecified.
			foreach (var subscriber in _invocationList.ToArray())
				subscriber.Invoke(arg0);
		}

		public static ObservableAction<TArg0> operator +(ObservableAction<TArg0> lhs, Action<TArg0> rhs)
		{
			// Null creates a new instance, with no first-subscriber hook.
			if (lhs.IsNotNull()) lhs.Add(rhs);
			else lhs = new ObservableAction<TArg0>(rhs);

			return lhs;
		}

		public static ObservableAction<TArg0> operator -(ObservableAction<TArg0> lhs, Action<TArg0> rhs)
		{
			// Null stays null, and an empty instance persists.
			if (lhs.IsNotNull()) lhs.Remove(rhs);

			return lhs;
		}
	}
}
