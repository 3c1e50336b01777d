/*
 * Reports one exact element count through SizeExact for size-constrained types.
 */
namespace System.Collections.Generic
{
    public interface ISizeExactConstraint
    {
        int SizeExact { get; }
    }
}
