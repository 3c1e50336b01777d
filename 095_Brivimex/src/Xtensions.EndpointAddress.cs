/*
 * Copy-with helpers for EndpointAddress that change one part of its signature through the matching
 * EndpointSignature helper, or change the operation directly, and keep everything else. With
 * methods always build a new address. Ensure methods first compare the current value using string
 * inequality and return the original when it already matches. WithoutDetails likewise returns the
 * original when the details are null or blank.
 */
using System.Runtime.CompilerServices;

namespace Brivimex
{
    public static partial class Xtensions
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointAddress WithNode(this EndpointAddress @this, string node) => new EndpointAddress(@this.Signature.WithNode(node), @this.Operation);

        /// <summary>
        /// The comparison is done on the address, so a matching node returns the original address
        /// without its signature being rebuilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointAddress EnsureNode(this EndpointAddress @this, string node) => @this.Signature.Node != node ? new EndpointAddress(@this.Signature.WithNode(node), @this.Operation) : @this;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointAddress WithNamespace(this EndpointAddress @this, string @namespace) => new EndpointAddress(@this.Signature.WithNamespace(@namespace), @this.Operation);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointAddress EnsureNamespace(this EndpointAddress @this, string @namespace) => @this.Signature.Namespace != @namespace ? new EndpointAddress(@this.Signature.WithNamespace(@namespace), @this.Operation) : @this;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointAddress WithName(this EndpointAddress @this, string name) => new EndpointAddress(@this.Signature.WithName(name), @this.Operation);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointAddress EnsureName(this EndpointAddress @this, string name) => @this.Signature.Name != name ? new EndpointAddress(@this.Signature.WithName(name), @this.Operation) : @this;

        /// <summary>
        /// Only the operation changes; the signature, including its details, passes through
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointAddress WithOperation(this EndpointAddress @this, string operation) => new EndpointAddress(@this.Signature, operation);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointAddress EnsureOperation(this EndpointAddress @this, string operation) => @this.Operation != operation ? new EndpointAddress(@this.Signature, operation) : @this;

        /// <summary>
        /// Details live on the signature, so the operation stays as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointAddress WithDetails(this EndpointAddress @this, string details) => new EndpointAddress(@this.Signature.WithDetails(details), @this.Operation);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointAddress EnsureDetails(this EndpointAddress @this, string details) => @this.Signature.Details != details ? new EndpointAddress(@this.Signature.WithDetails(details), @this.Operation) : @this;

        /// <summary>
        /// Whitespace-only details count as absent: details of "  " return the address unchanged,
        /// still holding those spaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointAddress WithoutDetails(this EndpointAddress @this) => @this.Signature.Details.IsNotNullOrWhitespace() ? new EndpointAddress(@this.Signature.WithoutDetails(), @this.Operation) : @this;
    }
}
