using System.Reflection;
namespace System
{
    /// <summary>
    /// A class for wrapping a call to a static/instance method.
    /// </summary>
    public class WeakAction
    {
        // a weak reference to target.
        private readonly WeakReference<object> _target;

        // delegate for a static method or null if the action is for an instance method.
        private readonly Action _staticAction;

        // delegate for an instance method or null if the action is for a static method.
        private readonly Action<object> _instanceAction;

        /// <summary>
        /// The target is held only weakly, and the method becomes an open delegate that takes the
        /// target as its first argument. This way the wrapper never keeps the target alive.
        /// </summary>
        public WeakAction(Action action)
        {
            _target = new WeakReference<object>(action.Target);
            // A null Target means a static method. Only that case gets a closed static delegate.
            if (action.Target is not null)
                _instanceAction = action.Method.ToOpenInstanceAction();
            else
                // no non-static methods...
                _staticAction = (Action) Delegate.CreateDelegate(typeof(Action), action.Method);
        }

        /// <summary>
        /// For a static action the stored reference is null, so this is false even though Invoke
        /// still runs the method.
        /// </summary>
        public bool IsAlive => _target.TryGetTarget(out _);

        /// <summary>
        /// Given an AsyncCallback & state object, invokes the action. Think of like raising an event.
        /// </summary>
        public IAsyncResult BeginInvoke(AsyncCallback callback, object @object)
        {
            // Stays null when the target has been collected, so callers must check for null before
            // waiting on the result.
            IAsyncResult result = null;
            if (_staticAction is not null)
                result = _staticAction.BeginInvoke(callback, @object);
            else
            {
                if (_target.TryGetTarget(out var targetRef))
                    result = _instanceAction.BeginInvoke(targetRef, callback, @object);
            }

            return result;
        }

        /// <summary>
        /// Invokes the action.
        /// </summary>
        public void Invoke()
        {
            if (_staticAction is not null)
                _staticAction();
            else
            {
                // If the target has been collected, the call is silently skipped.
                if (_target.TryGetTarget(out var targetRef))
                    _instanceAction(targetRef);
                    
            }
        }
    }

    /// <summary>
    /// A class for wrapping a call to a static/instance action.
    /// </summary>
    /// <typeparam name="T">The parameter type of the action.</typeparam>
    public class WeakAction<T>
    {
        // a weak reference to target.
        private readonly WeakReference<object> _target;

        // delegate for a static method or null if the action is for an instance method.
        private readonly Action<T> _staticAction;

        // delegate for an instance method or null if the action is for a static method.
        private readonly Action<object, T> _instanceAction;

        /// <summary>
        /// Same scheme as WeakAction. The target is held weakly and the open delegate receives it
        /// first, followed by the argument.
        /// </summary>
        public WeakAction(Action<T> action)
        {
            _target = new WeakReference<object>(action.Target);
            if (action.Target is not null)
                _instanceAction = action.Method.ToOpenInstanceAction<T>();
            else
                // no non-static methods...
                _staticAction = (Action<T>) Delegate.CreateDelegate(typeof(Action<T>), action.Method);
        }

        /// <summary>
        /// False for static actions, because their stored target is null.
        /// </summary>
        public bool IsAlive => _target.TryGetTarget(out _);

        /// <summary>
        /// Given an AsyncCallback & state object, invokes the action. Think of like raising an event.
        /// </summary>
        public IAsyncResult BeginInvoke(T arg0, AsyncCallback callback, object @object)
        {
            // Null when the instance target has been collected.
            IAsyncResult result = null;
            if (_staticAction is not null)
                result = _staticAction.BeginInvoke(arg0, callback, @object);
            else
            {
                if (_target.TryGetTarget(out var targetRef))
                    result = _instanceAction.BeginInvoke(targetRef, arg0, callback, @object);
            }

            return result;
        }

        /// <summary>
        /// Invokes the action.
        /// </summary>
        public void Invoke(T arg0)
        {
            if (_staticAction is not null)
                _staticAction(arg0);
            else
            {
                // Does nothing once the target has been collected.
                if (_target.TryGetTarget(out var targetRef))
                    _instanceAction(targetRef, arg0);
            }
        }
    }

    /// <summary>
    /// A class for wrapping a call to a static/instance action.
    /// </summary>
    /// <typeparam name="T0">The first parameter type of the action.</typeparam>
    /// <typeparam name="T1">The second parameter type of the action.</typeparam>
    public class WeakAction<T0, T1>
    {
        // a weak reference to target.
        private readonly WeakReference<object> _target;

        // delegate for a static method or null if the action is for an instance method.
        private readonly Action<T0, T1> _staticAction;

        // delegate for an instance method or null if the action is for a static method.
        private readonly Action<object, T0, T1> _instanceAction;

        /// <summary>
        /// The target is held weakly, and the open delegate takes it ahead of both arguments.
        /// </summary>
        public WeakAction(Action<T0, T1> action)
        {
            _target = new WeakReference<object>(action.Target);
            if (action.Target is not null)
                _instanceAction = action.Method.ToOpenInstanceAction<T0, T1>();
            else
                // no non-static methods...
                _staticAction = (Action<T0, T1>) Delegate.CreateDelegate(typeof(Action<T0, T1>), action.Method);
        }

        /// <summary>
        /// False for static actions, because their stored target is null.
        /// </summary>
        public bool IsAlive => _target.TryGetTarget(out _);

        /// <summary>
        /// Given an AsyncCallback & state object, invokes the action. Think of like raising an event.
        /// </summary>
        public IAsyncResult BeginInvoke(T0 arg0, T1 arg1, AsyncCallback callback, object @object)
        {
            // Null when the instance target has been collected.
            IAsyncResult result = null;
            if (_staticAction is not null)
                result = _staticAction.BeginInvoke(arg0, arg1, callback, @object);
            else
            {
                if (_target.TryGetTarget(out var targetRef))
                    result = _instanceAction.BeginInvoke(targetRef, arg0, arg1, callback, @object);
            }

            return result;
        }

        /// <summary>
        /// Invokes the action.
        /// </summary>
        public void Invoke(T0 arg0, T1 arg1)
        {
            if (_staticAction is not null)
                _staticAction(arg0, arg1);
            else
            {
                // Does nothing once the target has been collected.
                if (_target.TryGetTarget(out var targetRef))
                    _instanceAction(targetRef, arg0, arg1);
            }
        }
    }

    /// <summary>
    /// A class for wrapping a call to a static/instance action.
    /// </summary>
    /// <typeparam name="T0">The first parameter type of the action.</typeparam>
    /// <typeparam name="T1">The second parameter type of the action.</typeparam>
    /// <typeparam name="T2">The third parameter type of the action.</typeparam>
    public class WeakAction<T0, T1, T2>
    {
        // a weak reference to target.
        private readonly WeakReference<object> _target;

        // delegate for a static method or null if the action is for an instance method.
        private readonly Action<T0, T1, T2> _staticAction;

        // delegate for an instance method or null if the action is for a static method.
        private readonly Action<object, T0, T1, T2> _instanceAction;

        /// <summary>
        /// The target is held weakly, and the open delegate takes it ahead of the three arguments.
        /// </summary>
        public WeakAction(Action<T0, T1, T2> action)
        {
            _target = new WeakReference<object>(action.Target);
            if (action.Target is not null)
                _instanceAction = action.Method.ToOpenInstanceAction<T0, T1, T2>();
            else
                // no non-static methods...
                _staticAction = (Action<T0, T1, T2>) Delegate.CreateDelegate(typeof(Action<T0, T1, T2>), action.Method);
        }

        /// <summary>
        /// False for static actions, because their stored target is null.
        /// </summary>
        public bool IsAlive => _target.TryGetTarget(out _);

        /// <summary>
        /// Given an AsyncCallback & state object, invokes the action. Think of like raising an event.
        /// </summary>
        public IAsyncResult BeginInvoke(T0 arg0, T1 arg1, T2 arg2, AsyncCallback callback, object @object)
        {
            // Null when the instance target has been collected.
            IAsyncResult result = null;
            if (_staticAction is not null)
                result = _staticAction.BeginInvoke(arg0, arg1, arg2, callback, @object);
            else
            {
                if (_target.TryGetTarget(out var targetRef))
                    result = _instanceAction.BeginInvoke(targetRef, arg0, arg1, arg2, callback, @object);
            }

            return result;
        }

        /// <summary>
        /// Invokes the action.
        /// </summary>
        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            if (_staticAction is not null)
                _staticAction(arg0, arg1, arg2);
            else
            {
                // Does nothing once the target has been collected.
                if (_target.TryGetTarget(out var targetRef))
                    _instanceAction(targetRef, arg0, arg1, arg2);
            }
        }
    }

    /// <summary>
    /// A class for wrapping a call to a static/instance action.
    /// </summary>
    /// <typeparam name="T0">The first parameter type of the action.</typeparam>
    /// <typeparam name="T1">The second parameter type of the action.</typeparam>
    /// <typeparam name="T2">The third parameter type of the action.</typeparam>
    /// <typeparam name="T3">The fourth parameter type of the action.</typeparam>
    public class WeakAction<T0, T1, T2, T3>
    {
        // a weak reference to target.
        private readonly WeakReference<object> _target;

        // delegate for a static method or null if the action is for an instance method.
        private readonly Action<T0, T1, T2, T3> _staticAction;

        // delegate for an instance method or null if the action is for a static method.
        private readonly Action<object, T0, T1, T2, T3> _instanceAction;

        /// <summary>
        /// The target is held weakly, and the open delegate takes it ahead of the four arguments.
        /// </summary>
        public WeakAction(Action<T0, T1, T2, T3> action)
        {
            _target = new WeakReference<object>(action.Target);
            if (action.Target is not null)
                _instanceAction = action.Method.ToOpenInstanceAction<T0, T1, T2, T3>();
            else
                // no non-static methods...
                _staticAction = (Action<T0, T1, T2, T3>) Delegate.CreateDelegate(typeof(Action<T0, T1, T2, T3>),
                                                                                 action.Method);
        }

        /// <summary>
        /// False for static actions, because their stored target is null.
        /// </summary>
        public bool IsAlive => _target.TryGetTarget(out _);

        /// <summary>
        /// Given an AsyncCallback & state object, invokes the action. Think of like raising an event.
        /// </summary>
        public IAsyncResult BeginInvoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3, AsyncCallback callback, object @object)
        {
            // Null when the instance target has been collected.
            IAsyncResult result = null;
            if (_staticAction is not null)
                result = _staticAction.BeginInvoke(arg0, arg1, arg2, arg3, callback, @object);
            else
            {
                if (_target.TryGetTarget(out var targetRef))
                    result = _instanceAction.BeginInvoke(targetRef, arg0, arg1, arg2, arg3, callback, @object);
            }

            return result;
        }

        /// <summary>
        /// Invokes the action.
        /// </summary>
        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3)
        {
            if (_staticAction is not null)
                _staticAction(arg0, arg1, arg2, arg3);
            else
            {
                // Does nothing once the target has been collected.
                if (_target.TryGetTarget(out var targetRef))
                    _instanceAction(targetRef, arg0, arg1, arg2, arg3);
            }
        }
    }

    /// <summary>
    /// A class for wrapping a call to a static/instance action.
    /// </summary>
    /// <typeparam name="T0">The first parameter type of the action.</typeparam>
    /// <typeparam name="T1">The second parameter type of the action.</typeparam>
    /// <typeparam name="T2">The third parameter type of the action.</typeparam>
    /// <typeparam name="T3">The fourth parameter type of the action.</typeparam>
    /// <typeparam name="T4">The fivth parameter type of the action.</typeparam>
    public class WeakAction<T0, T1, T2, T3, T4>
    {
        // a weak reference to target.
        private readonly WeakReference<object> _target;

        // delegate for a static method or null if the action is for an instance method.
        private readonly Action<T0, T1, T2, T3, T4> _staticAction;

        // delegate for an instance method or null if the action is for a static method.
        private readonly Action<object, T0, T1, T2, T3, T4> _instanceAction;

        /// <summary>
        /// The target is held weakly, and the open delegate takes it ahead of the five arguments.
        /// </summary>
        public WeakAction(Action<T0, T1, T2, T3, T4> action)
        {
            _target = new WeakReference<object>(action.Target);
            if (action.Target is not null)
                _instanceAction = action.Method.ToOpenInstanceAction<T0, T1, T2, T3, T4>();
            else
                // no non-static methods...
                _staticAction = (Action<T0, T1, T2, T3, T4>) Delegate.CreateDelegate(
                    typeof(Action<T0, T1, T2, T3, T4>), action.Method);
        }

        /// <summary>
        /// False for static actions, because their stored target is null.
        /// </summary>
        public bool IsAlive => _target.TryGetTarget(out _);

        /// <summary>
        /// Given an AsyncCallback & state object, invokes the action. Think of like raising an event.
        /// </summary>
        public IAsyncResult BeginInvoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3, T4 arg4, AsyncCallback callback,
                                        object @object)
        {
            // Null when the instance target has been collected.
            IAsyncResult result = null;


            if (_staticAction is not null)
                result = _staticAction.BeginInvoke(arg0, arg1, arg2, arg3, arg4, callback, @object);
            else
            {
                if (_target.TryGetTarget(out var targetRef))
                    result = _instanceAction.BeginInvoke(targetRef, arg0, arg1, arg2, arg3, arg4, callback,
                                                         @object);
            }

            return result;
        }

        /// <summary>
        /// Invokes the action.
        /// </summary>
        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            if (_staticAction is not null)
                _staticAction(arg0, arg1, arg2, arg3, arg4);
            else
            {
                // Does nothing once the target has been collected.
                if (_target.TryGetTarget(out var targetRef))
                    _instanceAction(targetRef, arg0, arg1, arg2, arg3, arg4);
            }
        }
    }
}
