namespace dralaria.driver.solderel.module.consts;

/// <summary>
/// Task codes for SetOutputStatusAsync, with values sent as they are.
/// </summary>
public enum OutputStatus
{
    // Output activation
    Activation = 1,
    // Output dectivation
    Deactivation = 2,
}
