/*
 * Unit status summary; IsActive is nullable, so it may hold no value.
 */
namespace dralaria.primitives.poco.interfaces.messages;

public interface IUnitStatus : IIxrarenModel
{
    public string Uid { get; }
    public string InternalType { get; }
    public string DisplayName { get; }
    public bool? IsActive { get; }
}
