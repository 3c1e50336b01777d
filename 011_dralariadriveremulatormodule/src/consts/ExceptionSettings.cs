namespace dralaria.driver.emulator.module.consts;

/// <summary>
/// exception injection settings
/// </summary>
public enum ExceptionSettings
{
    /// <summary>
    /// None is 0, the default, so an unset setting selects None.
    /// </summary>
    None, Begin, Middle, End
}
