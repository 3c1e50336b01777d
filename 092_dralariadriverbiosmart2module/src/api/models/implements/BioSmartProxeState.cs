/*
 * Converts raw SDK values for inputs, outputs and relays into driver state codes, with a lost
 * controller connection always reported as STATE_DISCONNECTED.
 */
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.consts;

namespace dralaria.driver.biosmart2.module.api.models.implements;

public class BioSmartProxeState : BaseBioSmartState
{
    public BioSmartProxeState(uint serial, int[] inputSdkValues, int[] outputSdkValues, int[] relaySdkValues, bool isControllerConnected) : base(serial, inputSdkValues, outputSdkValues, relaySdkValues, isControllerConnected)
    {
    }

    /// <summary>
    /// The SDK value is ignored: a connected controller gives STATE_ADDED for every input, and
    /// outputs below follow the same rule.
    /// </summary>
    protected override int GetInputStateBySdkValue(int inputSdkValue, bool isControllerConnected)
    {
        return isControllerConnected ? DriverStates.GetStateCodeById("STATE_ADDED") : DriverStates.GetStateCodeById("STATE_DISCONNECTED");
    }

    protected override int GetOutputStateBySdkValue(int outputSdkValue, bool isControllerConnected)
    {
        return isControllerConnected ? DriverStates.GetStateCodeById("STATE_ADDED") : DriverStates.GetStateCodeById("STATE_DISCONNECTED");
    }

    protected override int GetRelayStateBySdkValue(int relaySdkValue, bool isControllerConnected)
    {
        if(!isControllerConnected)
        {
            return DriverStates.GetStateCodeById("STATE_DISCONNECTED");
        }
        // Only a value of 1 means opened; 0 or any other value reads as closed.
        return relaySdkValue == 1 ? DriverStates.GetStateCodeById("STATE_OPENED") : DriverStates.GetStateCodeById("STATE_CLOSED");
    }
}
