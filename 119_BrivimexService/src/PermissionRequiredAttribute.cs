using System;
using Brivimex.Authorization;

namespace Brivimex.Service
{
    /// <summary>
    /// Several of these may stand on one method, one per permission it needs; access defaults to
    /// Full (read and write).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class PermissionRequiredAttribute : Attribute
    {
        public PermissionRequiredAttribute(PermissionType type, PermissionActionType action = PermissionActionType.Full)
        {
            Type = type;
            Action = action;
        }
        public PermissionType Type { get; }
        public PermissionActionType Action { get; }
    }
}
