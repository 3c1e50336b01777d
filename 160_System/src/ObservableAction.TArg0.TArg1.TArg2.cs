/*
 * Three-argument observable action. Handlers are kept in a set, so adding the same delegate twice
 * stores it once. += and -= modify the instance in place.
 */
namespace System
{
	public class ObservableAction<TArg0, TArg1, TArg2> :
		ObservableDelegateBase<Action<TArg0, TArg1, TArg2>>
	{
		public ObservableAction() { }
		public ObservableAction(Action<TArg0, TArg1, TArg2> value) : base(value) { }
		public ObservableAction(ObservableAction<TArg0, TArg1, TArg2> other) : base(other) { }

		public void Invoke(TArg0 arg0, TArg1 arg1, TArg2 arg2)
		{
			// The list is copied first so that handlers can subscribe or unsubscribe during the
			// call. The order is not the subscription order.
			foreach (var subscriber in _invocationList.ToArray())
				subscriber.Invoke(arg0, arg1, arg2);
		}

		public static ObservableAction<TArg0, TArg1, TArg2> operator +(ObservableAction<TArg0, TArg1, TArg2> lhs, Action<TArg0, TArg1, TArg2> rhs)
		{
			// A null left side gets a new instance, and in that case OnFirstSubscriber is not
			// raised.
			if (lhs.IsNotNull()) lhs.Add(rhs);
			else lhs = new ObservableAction<TArg0, TArg1, TArg2>(rhs);

			return lhs;
		}

		public static ObservableAction<TArg0, TArg1, TArg2> operator -(ObservableAction<TArg0, TArg1, TArg2> lhs, Action<TArg0, TArg1, TArg2> rhs)
		{
			// Null stays null, and an emptied instance remains non-null.
			if (lhs.IsNotNull()) lhs.Remove(rhs);

			return lhs;
		}
	}
}
