/*
 * A marker attribute with no members, allowed once on a property, field or parameter.
 */
using System;

namespace System
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
    public class GroupAttribute : Attribute
    {
    }
}
