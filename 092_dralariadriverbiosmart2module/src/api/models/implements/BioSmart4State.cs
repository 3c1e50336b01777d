/*
 * Converts SDK state values for a BioSmart 4 into driver state codes. An output's code depends
 * only on whether the controller is connected. Any request for an input or relay state throws.
 */
namespace dralaria.driver.biosmart2.module.api.models.implements;

using boilerplate.data.enumeration;

using dralaria.driver.biosmart2.module.consts;
using static dralaria.driver.biosmart2.module.dsdk.DeviceSDK;
using dralaria.driver.biosmart2.module.api.models.base_models;

using System;

public class BioSmart4State : BaseBioSmartState
{
    public BioSmart4State(
        uint serial,
        int[] inputSdkValues,
        int[] outputSdkValues,
        int[] relaySdkValues,
        bool isControllerConnected
    ) : base(
        serial,
        inputSdkValues,
        outputSdkValues,
        relaySdkValues,
        isControllerConnected
    )
    {
    }

    /// <summary>
    /// Throws InvalidOperationException for any arguments, so callers must not ask a BioSmart 4 for
    /// an input state.
    /// </summary>
    protected override int GetInputStateBySdkValue(
        int inputSdkValue,
        bool isControllerConnected
    )
    {
        throw new InvalidOperationException("BioSmart4 does not have an input");
    }

    /// <summary>
    /// The SDK value is ignored. A connected controller gives the STATE_ADDED code and a
    /// disconnected one gives STATE_DISCONNECTED, both looked up through
    /// DriverStates.GetStateCodeById.
    /// </summary>
    protected override int GetOutputStateBySdkValue(
        int outputSdkValue,
        bool isControllerConnected
    )
        => DriverStates.GetStateCodeById(
            isControllerConnected
            ? "STATE_ADDED"
            : "STATE_DISCONNECTED"
        );

    /// <summary>
    /// Like the input case, this throws InvalidOperationException for any arguments.
    /// </summary>
    protected override int GetRelayStateBySdkValue(
        int relaySdkValue,
        bool isControllerConnected
    )
    {
        throw new InvalidOperationException("BioSmart4 does not have a relay");
    }
}
