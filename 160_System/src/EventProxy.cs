/*
 * Compiles a delegate of type TEvent that forwards its two arguments to the private Proxy method
 * of this instance, and the implicit conversion hands that delegate out for subscription. Because
 * Proxy reads Handler and Interceptor at call time, both can be replaced after subscribing.
 */
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;

namespace System
{
    public class EventProxy<TEvent, TArg0, TArg1>
    {
        readonly TEvent _source;

        public TEvent Handler { get; set; }
        public Func<TArg0, TArg1, bool> Interceptor { get; set; }

        public EventProxy(Func<TArg0, TArg1, bool> interceptor = null)
        {
            var methodInfo = typeof(EventProxy<TEvent, TArg0, TArg1>).GetMethod("Proxy", BindingFlags.Instance | BindingFlags.NonPublic);
            var parameters = methodInfo.GetParameters().Select(x => Expression.Parameter(x.ParameterType)).ToArray();
            var instance = Expression.Constant(this);
            var body = Expression.Call(instance, methodInfo, parameters);
            // Throws unless TEvent is a delegate type whose signature matches Proxy, which takes
            // two arguments and returns void.
            _source = Expression.Lambda<TEvent>(body, parameters).Compile();
            Interceptor = interceptor;
        }

        void Proxy(TArg0 arg0, TArg1 arg1)
        {
            // Each delegate in the interceptor chain is invoked separately, and All stops at the
            // first false. The handler runs only when every interceptor returns true, and only if
            // Handler is a Delegate.
            if (Interceptor == null || Interceptor.GetInvocationList().All(x => (bool)x.DynamicInvoke(arg0, arg1)))
                (Handler as Delegate)?.DynamicInvoke(arg0, arg1);
        }

        public static implicit operator TEvent(EventProxy<TEvent, TArg0, TArg1> obj)
        {
            return obj._source;
        }
    }
}
