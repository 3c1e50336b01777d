using System.Reflection;
namespace System
{
    /// <summary>
    /// A class for wrapping a call to a static/instance function.
    /// </summary>
    /// <typeparam name="TResult">The return type of the function.</typeparam>
    public class WeakFunc<TResult>
    {
        // a weak reference to target.
        private readonly WeakReference<object> _target;

        // delegate for a static method or null if the action is for an instance method.
        private readonly Func<TResult> _staticFunc;

        // delegate for an instance method or null if the action is for a static method.
        private readonly Func<object, TResult> _instanceFunc;

        /// <summary>
        /// The target is held weakly, and the function becomes an open delegate taking the target
        /// first. The wrapper therefore never keeps it alive.
        /// </summary>
        public WeakFunc(Func<TResult> func)
        {
            _target = new WeakReference<object>(func.Target);
            if (func.Target is not null)
                _instanceFunc = func.Method.ToOpenInstanceFunc<TResult>();
            else
                // no non-static methods...
                _staticFunc = (Func<TResult>) Delegate.CreateDelegate(typeof(Func<TResult>), func.Method);
        }

        /// <summary>
        /// False for static functions, because their stored target is null, yet Invoke still runs
        /// them.
        /// </summary>
        public bool IsAlive => _target.TryGetTarget(out _);

        /// <summary>
        /// Given an AsyncCallback & state object, invokes the func. Think of like raising an event.
        /// </summary>
        public IAsyncResult BeginInvoke(AsyncCallback callback, object @object)
        {
            // Null when the instance target has been collected.
            IAsyncResult result = null;
            if (_staticFunc is not null)
                result = _staticFunc.BeginInvoke(callback, @object);
            else
            {
                if (_target.TryGetTarget(out var resolvedRef))
                    result = _instanceFunc.BeginInvoke(resolvedRef, callback, @object);
            }

            return result;
        }

        /// <summary>
        /// Invokes the func and returns value of the func invocation or the initialization value of TResult if the func can't be invoked.
        /// </summary>
        public TResult Invoke()
        {
            // Returned unchanged when the target has been collected. Callers cannot tell that case
            // from a function that really returned default, such as 0 for int.
            var result = default(TResult);
            if (_staticFunc is not null)
                result = _staticFunc();
            else
            {
                if (_target.TryGetTarget(out var resolvedRef))
                    result = _instanceFunc(resolvedRef);
            }

            return result;
        }
    }

    /// <summary>
    /// A class for wrapping a call to a static/instance function.
    /// </summary>
    /// <typeparam name="T">The parameter type of the func.</typeparam>
    /// <typeparam name="TResult">The return type of the func.</typeparam>
    public class WeakFunc<T, TResult>
    {
        // a weak reference to target.
        private readonly WeakReference<object> _target;

        // delegate for a static method or null if the action is for an instance method.
        private readonly Func<T, TResult> _staticFunc;

        // delegate for an instance method or null if the action is for a static method.
        private readonly Func<object, T, TResult> _instanceFunc;

        /// <summary>
        /// The target is held weakly, and the open delegate takes it ahead of the argument.
        /// </summary>
        public WeakFunc(Func<T, TResult> func)
        {
            _target = new WeakReference<object>(func.Target);
            if (func.Target is not null)
                _instanceFunc = func.Method.ToOpenInstanceFunc<T, TResult>();
            else
                // no non-static methods...
                _staticFunc = (Func<T, TResult>) Delegate.CreateDelegate(typeof(Func<T, TResult>), func.Method);
        }

        /// <summary>
        /// False for static functions, because their stored target is null.
        /// </summary>
        public bool IsAlive => _target.TryGetTarget(out _);

        /// <summary>
        /// Given an AsyncCallback & state object, invokes the func. Think of like raising an event.
        /// </summary>
        public IAsyncResult BeginInvoke(T arg0, AsyncCallback callback, object @object)
        {
            // Null when the instance target has been collected.
            IAsyncResult result = null;
            if (_staticFunc is not null)
                result = _staticFunc.BeginInvoke(arg0, callback, @object);
            else
            {
                if (_target.TryGetTarget(out var resolvedRef))
                    result = _instanceFunc.BeginInvoke(resolvedRef, arg0, callback, @object);
            }

            return result;
        }

        /// <summary>
        /// Invokes the func and returns value of the func invocation or the initialization value of TResult if the func can't be invoked.
        /// </summary>
        public TResult Invoke(T arg0)
        {
            // Stays default(TResult) if the target has been collected, which looks the same as a
            // real default result.
            var result = default(TResult);
            if (_staticFunc is not null)
                result = _staticFunc(arg0);
            else
            {
                if (_target.TryGetTarget(out var resolvedRef))
                    result = _instanceFunc(resolvedRef, arg0);
            }

            return result;
        }
    }

    /// <summary>
    /// A class for wrapping a call to a static/instance function.
    /// </summary>
    /// <typeparam name="T0">The first parameter type of the func.</typeparam>
    /// <typeparam name="T1">The second parameter type of the func.</typeparam>
    /// <typeparam name="TResult">The return type of the func.</typeparam>
    public class WeakFunc<T0, T1, TResult>
    {
        // a weak reference to target.
        private readonly WeakReference<object> _target;

        // delegate for a static method or null if the action is for an instance method.
        private readonly Func<T0, T1, TResult> _staticFunc;

        // delegate for an instance method or null if the action is for a static method.
        private readonly Func<object, T0, T1, TResult> _instanceFunc;

        /// <summary>
        /// The target is held weakly, and the open delegate takes it ahead of both arguments.
        /// </summary>
        public WeakFunc(Func<T0, T1, TResult> func)
        {
            _target = new WeakReference<object>(func.Target);
            if (func.Target is not null)
                _instanceFunc = func.Method.ToOpenInstanceFunc<T0, T1, TResult>();
            else
                // no non-static methods...
                _staticFunc = (Func<T0, T1, TResult>) Delegate.CreateDelegate(typeof(Func<T0, T1, TResult>), func.Method);
        }

        /// <summary>
        /// False for static functions, because their stored target is null.
        /// </summary>
        public bool IsAlive => _target.TryGetTarget(out _);

        /// <summary>
        /// Given an AsyncCallback & state object, invokes the func. Think of like raising an event.
        /// </summary>
        public IAsyncResult BeginInvoke(T0 arg0, T1 arg1, AsyncCallback callback, object @object)
        {
            // Null when the instance target has been collected.
            IAsyncResult result = null;
            if (_staticFunc is not null)
                result = _staticFunc.BeginInvoke(arg0, arg1, callback, @object);
            else
            {
                if (_target.TryGetTarget(out var targetRef))
                    result = _instanceFunc.BeginInvoke(targetRef, arg0, arg1, callback, @object);
            }

            return result;
        }

        /// <summary>
        /// Returns default(TResult) when the instance target has been collected, the same as a real
        /// default result.
        /// </summary>
        public TResult Invoke(T0 arg0, T1 arg1)
        {
            var result = default(TResult);
            if (_staticFunc is not null)
                result = _staticFunc(arg0, arg1);
            else
            {
                if (_target.TryGetTarget(out var resolvedRef))
                    result = _instanceFunc(resolvedRef, arg0, arg1);
            }

            return result;
        }
    }
}
