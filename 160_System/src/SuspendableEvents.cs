/*
 * Lets event proxies be muted through an IsSuspended flag, which SuspendScope sets on a group and
 * later clears.
 */
using System.Collections.Generic;

namespace System
{
    public class SuspendableEventProxy<TEvent, TArg0, TArg1> : EventProxy<TEvent, TArg0, TArg1>, ISuspendable
    {
        public SuspendableEventProxy() : base(null)
        {
            Interceptor += (arg0, arg1) => IsSuspended.IsFalse();
        }

        public bool IsSuspended { get; set; }
    }

    public class SuspendScope : Scoped
    {
        /// <summary>
        /// Each action enumerates events again, and leaving the scope clears the flag even on
        /// proxies that were already suspended.
        /// </summary>
        public SuspendScope(IEnumerable<ISuspendable> events) : base(
            () => { foreach (var e in events) e.IsSuspended = true; },
            () => { foreach (var e in events) e.IsSuspended = false; })
        {
        }
    }
}
