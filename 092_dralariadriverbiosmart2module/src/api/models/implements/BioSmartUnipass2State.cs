/*
 * Maps raw SDK values to driver state codes for a Unipass2 controller. Each method first returns
 * STATE_DISCONNECTED when the controller is not connected and only then reads the value.
 */
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.consts;

namespace dralaria.driver.biosmart2.module.api.models.implements;

public class BioSmartUnipass2State : BaseBioSmartState
{
    public BioSmartUnipass2State(uint serial, int[] inputSdkValues, int[] outputSdkValues, int[] relaySdkValues,
        bool isControllerConnected) : base(serial, inputSdkValues, outputSdkValues, relaySdkValues,
        isControllerConnected)
    {
    }

    protected override int GetInputStateBySdkValue(int inputSdkValue, bool isControllerConnected)
    {
        if (!isControllerConnected)
        {
            return DriverStates.GetStateCodeById("STATE_DISCONNECTED");
        }

        // Only 1 gives STATE_HIGH_LEVEL; 0 or any other value gives STATE_LOW_LEVEL. Input values
        // [1, 0] on a connected controller therefore read as high, then low.
        return inputSdkValue == 1
            ? DriverStates.GetStateCodeById("STATE_HIGH_LEVEL")
            : DriverStates.GetStateCodeById("STATE_LOW_LEVEL");
    }

    protected override int GetOutputStateBySdkValue(int outputSdkValue, bool isControllerConnected)
    {
        if (!isControllerConnected)
        {
            return DriverStates.GetStateCodeById("STATE_DISCONNECTED");
        }

        // Outputs follow the same high/low rule as inputs.
        return outputSdkValue == 1
            ? DriverStates.GetStateCodeById("STATE_HIGH_LEVEL")
            : DriverStates.GetStateCodeById("STATE_LOW_LEVEL");
    }

    protected override int GetRelayStateBySdkValue(int relaySdkValue, bool isControllerConnected)
    {
        if (!isControllerConnected)
        {
            return DriverStates.GetStateCodeById("STATE_DISCONNECTED");
        }

        // Relays use open/closed instead: 1 gives STATE_OPENED and any other value gives
        // STATE_CLOSED.
        return relaySdkValue == 1
            ? DriverStates.GetStateCodeById("STATE_OPENED")
            : DriverStates.GetStateCodeById("STATE_CLOSED");
    }
}
