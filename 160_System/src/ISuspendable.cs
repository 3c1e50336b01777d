/*
 * Contract for types exposing an IsSuspended flag that callers can read and set.
 */
namespace System
{
    public interface ISuspendable
    {
        bool IsSuspended { get; set; }
    }
}
