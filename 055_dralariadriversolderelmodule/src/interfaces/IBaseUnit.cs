namespace dralaria.driver.solderel.module.interfaces;

/// <summary>
/// Extends IUnit with ApiId, ApiName and a default state string.
/// </summary>
public interface IBaseUnit : dralaria.primitives.poco.interfaces.IUnit
{
    int ApiId { get; }
    string ApiName { get; }
    string GetDefaultState();
}
