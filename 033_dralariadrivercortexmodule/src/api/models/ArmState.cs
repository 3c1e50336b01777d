namespace dralaria.driver.cortex.module.api.models;

/// <summary>
/// Arm state of an object; its number is sent in the arm command.
/// </summary>
public enum ArmState
{
   Disarmed = 0,
   ArmedAway = 1,
   ArmedStay = 2
}
