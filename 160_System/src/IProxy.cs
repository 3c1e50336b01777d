/*
 * Exposes an underlying object through the read-only Original property.
 */
using Newtonsoft.Json;

namespace System
{
    public interface IProxy
    {
        object Original { get; }
    }
}
