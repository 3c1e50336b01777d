/*
 * Turns three driver properties of a door into state identifiers, which the base state class
 * receives through the getAdditionalStates override.
 */
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.module.extensions;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.beltano.models;

public class BeltanoDoorState : BeltanoState
{
    public BeltanoDoorState(LDriverFullInfo driver) : base(driver)
    {
    }

    public BeltanoDoorState(LDriverFullInfo driver, string stateId) : base(driver, stateId)
    {
    }

    public BeltanoDoorState(IUnit unit) : base(unit)
    {
    }

    public BeltanoDoorState(IUnit unit, string stateId) : base(unit, stateId)
    {
    }
    
    /// <summary>
    /// Always returns three entries in a fixed order: blocked, open, armed.
    /// </summary>
    protected override string[] getAdditionalStates(LDriverFullInfo driverInfo)
    {
        var blockedState = driverInfo.GetPropertyByName("IsBlocked");
        var doorState    = driverInfo.GetPropertyByName("OpenState");
        var armState     = driverInfo.GetPropertyByName("Sensors");

        return new[]
               {
                    getBlockedState(blockedState),
                    getOpenState(doorState),
                    getArmState(armState)
               };
    }

    private string getBlockedState(string value)
    {
        // Only the exact text "True" counts as blocked. Any other value, including a missing or
        // differently cased one, yields unblocked.
        return value == "True" ? "STATE_BLOCKED" : "STATE_UNBLOCKED";
    }

    private string getOpenState(string value)
    {
        // Only "Closed" gives closed, so any unrecognised value reports the door as opened.
        return value == "Closed" ? "STATE_CLOSED" : "STATE_OPENED";
    }

    private string getArmState(string value)
    {
        // Only "OnGuard" gives armed; every other value reads as disarmed.
        return value == "OnGuard" ? "STATE_ARMED" : "STATE_DISARMED";
    }
}
