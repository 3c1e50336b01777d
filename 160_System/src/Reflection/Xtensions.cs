/*
 * Reflection helpers that read a member's DefaultValueAttribute and turn a MethodInfo for an
 * instance method into a compiled delegate that takes the target object as its first argument.
 * Each ToOpenInstance overload builds the same expression tree: a parameter typed object, a cast
 * to the method's declaring type, and a call passing the remaining typed parameters in order. It
 * then compiles that tree. The Action overloads cover zero to five arguments, and the Func
 * overloads do the same with a result type. Compiling happens on every call, so the returned
 * delegate is the thing to keep and reuse.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace System.Reflection
{
    public static class Xtensions
    {
        /// <summary>
        /// Wraps attribute.Value even when it is null, so a member marked [DefaultValue(null)] is
        /// told apart from a member with no attribute, which gives
        /// OptionalValue&lt;object&gt;.Undefined.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static OptionalValue<object> DefaultValueGet(this MemberInfo @this) => @this.GetCustomAttribute<ComponentModel.DefaultValueAttribute>() is { } attribute ? new OptionalValue<object>(attribute.Value) : OptionalValue<object>.Undefined;

        /// <summary>
        /// Expression.Call throws ArgumentException while building if the method is static or
        /// expects arguments. When the delegate runs, an instance of another type raises
        /// InvalidCastException from the cast, and a null instance fails with
        /// NullReferenceException.
        /// </summary>
        public static Action<object> ToOpenInstanceAction(this MethodInfo method)
        {
            var instance = Expression.Parameter(typeof(object), "instance");
            // Downcasts or unboxes from object to the declaring type; this lets one delegate
            // signature serve instances of any type.
            var unary = Expression.Convert(instance, method.DeclaringType);
            var call = Expression.Call(unary, method);
            // A void lambda accepts a body of any type, so a method that returns a value can be
            // wrapped here and its result is discarded.
            return Expression.Lambda<Action<object>>(call, instance).Compile();
        }

        /// <summary>
        /// Expression.Call checks argument types against the method's parameters when it builds the
        /// tree. A T that is not assignable to the parameter type, or a method that does not take
        /// exactly one parameter, throws ArgumentException here rather than at invoke.
        /// </summary>
        public static Action<object, T> ToOpenInstanceAction<T>(this MethodInfo method)
        {
            var instance = Expression.Parameter(typeof(object), "instance");
            var arg0 = Expression.Parameter(typeof(T), "arg0");
            var unary = Expression.Convert(instance, method.DeclaringType);
            var call = Expression.Call(unary, method, arg0);
            return Expression.Lambda<Action<object, T>>(call, instance, arg0).Compile();
        }

        /// <summary>
        /// Arguments bind by position: arg0 to the method's first parameter, arg1 to its second.
        /// </summary>
        public static Action<object, T0, T1> ToOpenInstanceAction<T0, T1>(this MethodInfo method)
        {
            var instance = Expression.Parameter(typeof(object), "instance");
            var arg0 = Expression.Parameter(typeof(T0), "arg0");
            var arg1 = Expression.Parameter(typeof(T1), "arg1");
            var unary = Expression.Convert(instance, method.DeclaringType);
            var call = Expression.Call(unary, method, arg0, arg1);
            return Expression.Lambda<Action<object, T0, T1>>(call, instance, arg0, arg1).Compile();
        }

        /// <summary>
        /// Same shape as the two-argument overload, with T0, T1 and T2 mapped to parameters one to
        /// three.
        /// </summary>
        public static Action<object, T0, T1, T2> ToOpenInstanceAction<T0, T1, T2>(this MethodInfo method)
        {
            var instance = Expression.Parameter(typeof(object), "instance");
            var arg0 = Expression.Parameter(typeof(T0), "arg0");
            var arg1 = Expression.Parameter(typeof(T1), "arg1");
            var arg2 = Expression.Parameter(typeof(T2), "arg2");
            var unary = Expression.Convert(instance, method.DeclaringType);
            var call = Expression.Call(unary, method, arg0, arg1, arg2);
            return Expression.Lambda<Action<object, T0, T1, T2>>(call, instance, arg0, arg1, arg2).Compile();
        }

        public static Action<object, T0, T1, T2, T3> ToOpenInstanceAction<T0, T1, T2, T3>(this MethodInfo method)
        {
            var instance = Expression.Parameter(typeof(object), "instance");
            var arg0 = Expression.Parameter(typeof(T0), "arg0");
            var arg1 = Expression.Parameter(typeof(T1), "arg1");
            var arg2 = Expression.Parameter(typeof(T2), "arg2");
            var arg3 = Expression.Parameter(typeof(T3), "arg3");
            var unary = Expression.Convert(instance, method.DeclaringType);
            var call = Expression.Call(unary, method, arg0, arg1, arg2, arg3);
            return Expression.Lambda<Action<object, T0, T1, T2, T3>>(call, instance, arg0, arg1, arg2, arg3).Compile();
        }

        /// <summary>
        /// Five typed arguments is the largest arity offered; methods with more parameters have no
        /// overload here.
        /// </summary>
        public static Action<object, T0, T1, T2, T3, T4> ToOpenInstanceAction<T0, T1, T2, T3, T4>(this MethodInfo method)
        {
            var instance = Expression.Parameter(typeof(object), "instance");
            var arg0 = Expression.Parameter(typeof(T0), "arg0");
            var arg1 = Expression.Parameter(typeof(T1), "arg1");
            var arg2 = Expression.Parameter(typeof(T2), "arg2");
            var arg3 = Expression.Parameter(typeof(T3), "arg3");
            var arg4 = Expression.Parameter(typeof(T4), "arg4");
            var unary = Expression.Convert(instance, method.DeclaringType);
            var call = Expression.Call(unary, method, arg0, arg1, arg2, arg3, arg4);
            return Expression.Lambda<Action<object, T0, T1, T2, T3, T4>>(call, instance, arg0, arg1, arg2, arg3, arg4).Compile();
        }

        /// <summary>
        /// The method's return type must match. Expression.Lambda throws ArgumentException if the
        /// method returns void or a type not reference-assignable to TResult. For example, an
        /// int-returning method asked for as Func&lt;object, object&gt; fails, because no boxing
        /// conversion is inserted.
        /// </summary>
        public static Func<object, TResult> ToOpenInstanceFunc<TResult>(this MethodInfo method)
        {
            var instance = Expression.Parameter(typeof(object), "instance");
            var unary = Expression.Convert(instance, method.DeclaringType);
            var call = Expression.Call(unary, method);
            return Expression.Lambda<Func<object, TResult>>(call, instance).Compile();
        }

        /// <summary>
        /// Combines the one-argument rules with a result: Expression.Call checks the parameter
        /// types and Expression.Lambda checks the return type, both while building.
        /// </summary>
        public static Func<object, T, TResult> ToOpenInstanceFunc<T, TResult>(this MethodInfo method)
        {
            var instance = Expression.Parameter(typeof(object), "instance");
            var arg0 = Expression.Parameter(typeof(T), "arg0");
            var unary = Expression.Convert(instance, method.DeclaringType);
            var call = Expression.Call(unary, method, arg0);
            return Expression.Lambda<Func<object, T, TResult>>(call, instance, arg0).Compile();
        }

        public static Func<object, T0, T1, TResult> ToOpenInstanceFunc<T0, T1, TResult>(this MethodInfo method)
        {
            var instance = Expression.Parameter(typeof(object), "instance");
            var arg0 = Expression.Parameter(typeof(T0), "arg0");
            var arg1 = Expression.Parameter(typeof(T1), "arg1");
            var unary = Expression.Convert(instance, method.DeclaringType);
            var call = Expression.Call(unary, method, arg0, arg1);
            return Expression.Lambda<Func<object, T0, T1, TResult>>(call, instance, arg0, arg1).Compile();
        }

        public static Func<object, T0, T1, T2, TResult> ToOpenInstanceFunc<T0, T1, T2, TResult>(this MethodInfo method)
        {
            var instance = Expression.Parameter(typeof(object), "instance");
            var arg0 = Expression.Parameter(typeof(T0), "arg0");
            var arg1 = Expression.Parameter(typeof(T1), "arg1");
            var arg2 = Expression.Parameter(typeof(T2), "arg2");
            var unary = Expression.Convert(instance, method.DeclaringType);
            var call = Expression.Call(unary, method, arg0, arg1, arg2);
            return Expression.Lambda<Func<object, T0, T1, T2, TResult>>(call, instance, arg0, arg1, arg2).Compile();
        }

        public static Func<object, T0, T1, T2, T3, TResult> ToOpenInstanceFunc<T0, T1, T2, T3, TResult>(this MethodInfo method)
        {
            var instance = Expression.Parameter(typeof(object), "instance");
            var arg0 = Expression.Parameter(typeof(T0), "arg0");
            var arg1 = Expression.Parameter(typeof(T1), "arg1");
            var arg2 = Expression.Parameter(typeof(T2), "arg2");
            var arg3 = Expression.Parameter(typeof(T3), "arg3");
            var unary = Expression.Convert(instance, method.DeclaringType);
            var call = Expression.Call(unary, method, arg0, arg1, arg2, arg3);
            return Expression.Lambda<Func<object, T0, T1, T2, T3, TResult>>(call, instance, arg0, arg1, arg2, arg3).Compile();
        }

        /// <summary>
        /// Six generic parameters: five arguments plus the result, with the same build-time checks
        /// as the smaller Func overloads.
        /// </summary>
        public static Func<object, T0, T1, T2, T3, T4, TResult> ToOpenInstanceFunc<T0, T1, T2, T3, T4, TResult>(this MethodInfo method)
        {
            var instance = Expression.Parameter(typeof(object), "instance");
            var arg0 = Expression.Parameter(typeof(T0), "arg0");
            var arg1 = Expression.Parameter(typeof(T1), "arg1");
            var arg2 = Expression.Parameter(typeof(T2), "arg2");
            var arg3 = Expression.Parameter(typeof(T3), "arg3");
            var arg4 = Expression.Parameter(typeof(T4), "arg4");
            var unary = Expression.Convert(instance, method.DeclaringType);
            var call = Expression.Call(unary, method, arg0, arg1, arg2, arg3, arg4);
            return Expression.Lambda<Func<object, T0, T1, T2, T3, T4, TResult>>(call, instance, arg0, arg1, arg2, arg3, arg4).Compile();
        }
    }
}
