/*
 * Generic event data holding an old and a new value of any type; both are set only through the
 * constructor.
 */
using System;

namespace dralaria.brivirio.module.services
{
    public class DynamicArgs<T> : EventArgs 
    {
        public T ObjNew { get; private set; }
        public T ObjOld { get; private set; }
        public DynamicArgs(T objOld, T objNew)
        {
            ObjOld = objOld;
            ObjNew = objNew;
        }
    }
    
}
