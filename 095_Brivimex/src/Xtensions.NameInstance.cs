/*
 * Emptiness tests and copy-with helpers for NameInstance.
 */
using System.Runtime.CompilerServices;

namespace Brivimex
{
    public static partial class Xtensions
    {
        /// <summary>
        /// Empty only when both name and InstanceID are null or empty; a value with just an
        /// InstanceID is not empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsEmpty(this NameInstance @this) => @this.Name.IsNullOrEmpty() && @this.InstanceID.IsNullOrEmpty();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsNotEmpty(this NameInstance @this) => @this.IsEmpty().IsFalse();

        /// <summary>
        /// Builds a new value and keeps the other part.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static NameInstance WithName(this NameInstance @this, string name) => new NameInstance(name, @this.InstanceID);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static NameInstance WithInstanceID(this NameInstance @this, string instanceID) => new NameInstance(@this.Name, instanceID);
    }
}
