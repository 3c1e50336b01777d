namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// Used to mark embedded sources in an assembly
    /// </summary>
    internal sealed class EmbeddedAttribute : System.Attribute
    {

    }
}

#pragma warning disable IDE1006 // Naming Styles
namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Annotation
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Event |
        AttributeTargets.Field | AttributeTargets.GenericParameter |
        AttributeTargets.Parameter |
        AttributeTargets.Property | AttributeTargets.ReturnValue,
        AllowMultiple = false, Inherited = false)]
    internal sealed partial class NullableAttribute : Attribute
    {
        /// <summary>
        /// Wraps the single byte in a one-element array, so NullableFlags is an array whichever
        /// constructor is used.
        /// </summary>
        public NullableAttribute(byte @as) => NullableFlags = new[] { @as };
        /// <summary>
        /// Stores the given array reference itself; any later change to that array is seen through
        /// NullableFlags.
        /// </summary>
        public NullableAttribute(byte[] @as) => NullableFlags = @as;
    }

    /// <summary>
    /// Annotation
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Delegate |
        AttributeTargets.Interface | AttributeTargets.Method |
        AttributeTargets.Struct,
        AllowMultiple = false, Inherited = false)]
    internal sealed partial class NullableContextAttribute : Attribute
    {
        /// <summary>
        /// Holds a single flag byte rather than an array.
        /// </summary>
        public NullableContextAttribute(byte @as) => Flag = @as;
    }
}
#pragma warning restore IDE1006 // Naming Styles
