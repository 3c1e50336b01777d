/*
 * Two-argument observable action. The handler set lives on the instance, so += and -= mutate it
 * rather than creating copies.
 */
namespace System
{
	public class ObservableAction<TArg0, TArg1> :
		ObservableDelegateBase<Action<TArg0, TArg1>>
	{
		public ObservableAction() { }
		public ObservableAction(Action<TArg0, TArg1> value) : base(value) { }
		public ObservableAction(ObservableAction<TArg0, TArg1> other) : base(other) { }

		public void Invoke(TArg0 arg0, TArg1 arg1)
		{
			// The snapshot permits subscription changes from inside handlers. The order follows
			// the HashSet.
			foreach (var subscriber in _invocationList.ToArray())
				subscriber.Invoke(arg0, arg1);
		}

		public static ObservableAction<TArg0, TArg1> operator +(ObservableAction<TArg0, TArg1> lhs, Action<TArg0, TArg1> rhs)
		{
			// When the left side is null, a new instance is built without raising the
			// first-subscriber hook.
			if (lhs.IsNotNull()) lhs.Add(rhs);
			else lhs = new ObservableAction<TArg0, TArg1>(rhs);

			return lhs;
		}

		public static ObservableAction<TArg0, TArg1> operator -(ObservableAction<TArg0, TArg1> lhs, Action<TArg0, TArg1> rhs)
		{
			// Returns null unchanged, and removal never yields null.
			if (lhs.IsNotNull()) lhs.Remove(rhs);

			return lhs;
		}
	}
}
