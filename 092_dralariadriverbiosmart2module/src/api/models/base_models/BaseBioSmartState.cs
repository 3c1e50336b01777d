using dralaria.driver.biosmart2.module.consts;
using static dralaria.driver.biosmart2.module.dsdk.DeviceSDK;
using dralaria.driver.biosmart2.module.api.models.implements;
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using dralaria.driver.biosmart2.module.sdk.models;

namespace dralaria.driver.biosmart2.module.api.models.base_models;

/// <summary>
/// Snapshot of one controller and its inputs, outputs and relays. Subclasses supply the mapping
/// from raw SDK values to driver state codes.
/// </summary>
public abstract class BaseBioSmartState
{
	public uint Serial { get; private set; }
	public int ControllerState { get; private set; }
	public int[] InputStates { get; private set; }
	public int[] OutputStates { get; private set; }
	public int[] RelayStates { get; private set; }
	public bool HasConnection { get; private set; }

	/// <summary>
	/// Converts the state value of the SDK input to driver state
	/// </summary>
	protected abstract int GetInputStateBySdkValue(int inputSdkValue, bool isControllerConnected);

	/// <summary>
	/// Converts the state value of the SDK output to driver state
	/// </summary>
	protected abstract int GetOutputStateBySdkValue(int outputSdkValue, bool isControllerConnected);

	/// <summary>
	/// Converts the state value of the SDK relay to driver state
	/// </summary>
	protected abstract int GetRelayStateBySdkValue(int relaySdkValue, bool isControllerConnected);

	/// <summary>
	/// The abstract mappers run inside this base constructor, so overrides execute before any
	/// derived constructor body. They must not depend on derived fields being set.
	/// </summary>
	protected BaseBioSmartState(uint serial, int[] inputSdkValues, int[] outputSdkValues, int[] relaySdkValues, bool isControllerConnected)
	{
		Serial = serial;
		ControllerState  = isControllerConnected
			                   ? DriverStates.GetStateCodeById("STATE_CONNECTED")
			                   : DriverStates.GetStateCodeById("STATE_DISCONNECTED");
		// Each state array is exactly as long as its SDK array. An empty array gives empty states,
		// and a null array throws.
		InputStates = new int[inputSdkValues.Length];
		OutputStates = new int[outputSdkValues.Length];
		RelayStates = new int[relaySdkValues.Length];
		for (int i = 0; i < inputSdkValues.Length; i++)
			InputStates[i] = GetInputStateBySdkValue(inputSdkValues[i], isControllerConnected);
		for (int i = 0; i < outputSdkValues.Length; i++)
			OutputStates[i] = GetOutputStateBySdkValue(outputSdkValues[i], isControllerConnected);
		for (int i = 0; i < relaySdkValues.Length; i++)
			RelayStates[i] = GetRelayStateBySdkValue(relaySdkValues[i], isControllerConnected);
		HasConnection = isControllerConnected;
	}

	/// <summary>
	/// Every SDK value is zero and the connection flag is false, so each mapper sees the
	/// disconnected case. Array sizes come from the client's description.
	/// </summary>
	public static BaseBioSmartState CreateWithoutConnection(BaseBioSmartSdkClient sdkClient)
	{
		var desc = sdkClient.GetDescription();
		var serial = sdkClient.Serial;
		var inputSdkValues = new int[desc.NumberOfInputs];
		var outputSdkValues = new int[desc.NumberOfOutputs];
		var relaySdkValues = new int[desc.NumberOfRelays];
		// Only these three client types are supported. Any other type throws
		// NotImplementedException.
		return sdkClient switch
		{
			BioSmart4SdkClient => new BioSmart4State(serial, inputSdkValues, outputSdkValues, relaySdkValues, false),
			BioSmartProxeSdkClient => new BioSmartProxeState(serial, inputSdkValues, outputSdkValues, relaySdkValues, false),
			BioSmartUnipass2SdkClient => new BioSmartUnipass2State(serial, inputSdkValues, outputSdkValues, relaySdkValues, false),
			_ => throw new NotImplementedException($"Impossible to create state for type = {sdkClient.Type}")
		};
	}

	/// <summary>
	/// Builds a state marked connected, with array sizes taken from the client's description and
	/// values from the device's relay state: 1 where the SDK reports a line opened, else 0; a line
	/// past the SDK's arrays reads 0. Unsupported client types throw, the same as in CreateWithoutConnection.
	/// </summary>
	public static BaseBioSmartState CreateWithConnection(BaseBioSmartSdkClient sdkClient, List<DSDK_LOG_RECORD> logs,
		DSDK_RELAY_STATE state)
	{
		var desc = sdkClient.GetDescription();
		var serial = sdkClient.Serial;
		static int[] sdkValues(DSDKRelayState[] lines, int count) =>
			Enumerable.Range(0, count).Select(i => i < lines.Length && lines[i] == DSDKRelayState.DSDK_RelayState_Opened ? 1 : 0).ToArray();
		var inputSdkValues = sdkValues(state.in_state, desc.NumberOfInputs);
		var outputSdkValues = sdkValues(state.out_state, desc.NumberOfOutputs);
		var relaySdkValues = sdkValues(state.relays, desc.NumberOfRelays);
		return sdkClient switch
		{
			BioSmart4SdkClient => new BioSmart4State(serial, inputSdkValues, outputSdkValues, relaySdkValues, true),
			BioSmartProxeSdkClient => new BioSmartProxeState(serial, inputSdkValues, outputSdkValues, relaySdkValues, true),
			BioSmartUnipass2SdkClient => new BioSmartUnipass2State(serial, inputSdkValues, outputSdkValues, relaySdkValues, true),
			_ => throw new NotImplementedException($"Impossible to create state for type = {sdkClient.Type}")
		};
	}
}
