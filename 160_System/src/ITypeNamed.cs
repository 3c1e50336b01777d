/*
 * Contract for types that carry a settable TypeName string.
 */
namespace System
{
    public interface ITypeNamed
    {
        string TypeName { get; set; }
    }
}
