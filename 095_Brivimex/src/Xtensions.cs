/*
 * Helpers for EndpointSignature: a completeness check, conversion to an EndpointAddress, and
 * copy-with methods that each build a new signature with one part replaced. Ensure methods compare
 * using string inequality first and return the original when the part already matches.
 * WithoutDetails does the same for null or blank details. The EndpointAddress helpers delegate to
 * these.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Brivimex
{
    public static partial class Xtensions
    {
        /// <summary>
        /// Details are not checked, so a signature with blank details can still be fully qualified.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsFullyQualified(this EndpointSignature @this) => @this.Node.IsNotNullOrWhitespace() && @this.Namespace.IsNotNullOrWhitespace() && @this.Name.IsNotNullOrWhitespace();

        /// <summary>
        /// Keeps the signature's own details.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointAddress ToEndpointAddress(this EndpointSignature @this, string operation) => new EndpointAddress(@this, operation);

        /// <summary>
        /// Uses the given details; the signature's own Details value is not passed on.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointAddress ToEndpointAddress(this EndpointSignature @this, string operation, string details) => new EndpointAddress(@this.Node, @this.Namespace, @this.Name, operation, details);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointSignature WithNode(this EndpointSignature @this, string node) => new EndpointSignature(node, @this.Namespace, @this.Name, @this.Details);

        /// <summary>
        /// Ordinal comparison, and a null node matches a null node, so in that case no new value is
        /// built.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointSignature EnsureNode(this EndpointSignature @this, string node) => @this.Node != node ? new EndpointSignature(node, @this.Namespace, @this.Name, @this.Details) : @this;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointSignature WithNamespace(this EndpointSignature @this, string @namespace) => new EndpointSignature(@this.Node, @namespace, @this.Name, @this.Details);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointSignature EnsureNamespace(this EndpointSignature @this, string @namespace) => @this.Namespace != @namespace ? new EndpointSignature(@this.Node, @namespace, @this.Name, @this.Details) : @this;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointSignature WithName(this EndpointSignature @this, string name) => new EndpointSignature(@this.Node, @this.Namespace, name, @this.Details);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointSignature EnsureName(this EndpointSignature @this, string name) => @this.Name != name ? new EndpointSignature(@this.Node, @this.Namespace, name, @this.Details) : @this;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointSignature WithDetails(this EndpointSignature @this, string details) => new EndpointSignature(@this.Node, @this.Namespace, @this.Name, details);

        /// <summary>
        /// Each part goes through EmptyIfNull, and the results are joined with '/'; for example,
        /// parts "a", "b" and "c" give details "a/b/c".
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointSignature WithDetailsParts(this EndpointSignature @this, IEnumerable<string> parts) => new EndpointSignature(@this.Node, @this.Namespace, @this.Name, parts.Select(part => part.EmptyIfNull()).JoinToString('/'));

        /// <summary>
        /// AsEnumerable makes the call bind to the IEnumerable overload; passing the array directly
        /// would bind back to this params overload and recurse without end.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointSignature WithDetailsParts(this EndpointSignature @this, params string[] parts) => @this.WithDetailsParts(parts.AsEnumerable());

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointSignature EnsureDetails(this EndpointSignature @this, string details) => @this.Details != details ? new EndpointSignature(@this.Node, @this.Namespace, @this.Name, details) : @this;

        /// <summary>
        /// Blank details count as absent: details of "  " return the signature unchanged, keeping
        /// the spaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EndpointSignature WithoutDetails(this EndpointSignature @this) => (@this.Details.IsNotNullOrWhitespace()) ? new EndpointSignature(@this.Node, @this.Namespace, @this.Name, details: null) : @this;
    }
}
