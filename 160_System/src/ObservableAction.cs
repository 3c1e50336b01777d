/*
 * Parameterless observable action. Its handler set is changed in place by += and -=, and duplicate
 * delegates are stored once.
 */
namespace System
{
	public class ObservableAction :
		ObservableDelegateBase<Action>
	{
		public ObservableAction() { }
		public ObservableAction(Action value) : base(value) { }
		public ObservableAction(ObservableAction other) : base(other) { }

		public void Invoke()
		{
			// Iterating a copy lets handlers subscribe or unsubscribe during Invoke.
			foreach (var subscriber in _invocationList.ToArray())
				subscriber.Invoke();
		}

		public static ObservableAction operator +(ObservableAction lhs, Action rhs)
		{
			// A null left side yields a new instance, and OnFirstSubscriber does not fire then.
			if (lhs.IsNotNull()) lhs.Add(rhs);
			else lhs = new ObservableAction(rhs);

			return lhs;
		}

		public static ObservableAction operator -(ObservableAction lhs, Action rhs)
		{
			if (lhs.IsNotNull()) lhs.Remove(rhs);

			return lhs;
		}
	}
}
