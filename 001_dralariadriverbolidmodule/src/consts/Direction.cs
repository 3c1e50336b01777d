namespace dralaria.driver.bolid.module.consts;

/// <summary>
/// A reader's direction as the configuration download stores it: 1 when its access point has an
/// entry zone, 2 when it has only an exit zone, 0 when it has neither.
/// </summary>
internal static class Direction
{
    internal const int Inside = 0;
    internal const int Enter = 1;
    internal const int Exit = 2;
}
