namespace dralaria.driver.solderel.module.api.enums;

/// <summary>
/// A reader's direction as its "direction" setting holds it (NodeExtension.GetReaderNode).
/// </summary>
public static class Direction
{
    public const byte In = 0;
    public const byte Out = 1;
}
