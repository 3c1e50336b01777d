/*
 * Keeps the connection state lists of the hub root and its reader nodes current and publishes
 * those that change. UpdateStates marks the given states active and reports whether anything
 * changed. SetStatesToAll applies it to the root and each child, writing changed lists to the data
 * bus. GetReaderStates maps one device diagnostic onto its matching reader node.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.@extension;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.biosmart.module.api;

public static class StateExtension
{
	public static async ValueTask SetStatesToAll(this RootNode<ISmarthubApi> root,
	                                             IStringLocalizer            localizer,
	                                             string                      activeState,
	                                             CancellationToken           token)
	{
		if(root.UpdateStates(localizer, activeState))
			await root.DataBus.Write(root.ListCurrentStates, token);

		foreach(var node in root.GetChildren())
			if(node.UpdateStates(localizer, activeState))
				await root.DataBus.Write(node.ListCurrentStates, token);
	}

	public static bool UpdateStates(this IUnit unit, IStringLocalizer localizer, params string[] activeStates)
	{
		string[] states = unit is RootNode<ISmarthubApi>
			                  ? new[] {"DISCONNECTED", "CONNECTED"}
			                  : new[] {"DISCONNECTED", "CONNECTED", "NOT_ATTACHED"};

		var result = false;

		// The |= operator does not short-circuit, so every state is updated even after one reports
		// a change.
		foreach(string state in states)
			result |= unit.ListCurrentStates //
			             .Update(unit.CreateState(state, localizer[$"state_{state.ToLower()}"], activeStates.Contains(state)));

		return result;
	}

	public static IStates GetReaderStates<T>(this RootNode<T> root,
	                                         IStringLocalizer localizer,
	                                         DiagnosticsResponseDeviceState deviceInfo) where T : IDisposable
	{
		IUnit? node = null;
		try
		{
			// Nodes without a serial default to -1; a serial that fails to parse aborts the
			// lookup, leaving no match.
			node = root.GetNode(unit => unit.InternalType == "AX_BIOSMART_PALMJET" && unit.Settings.Get("param_pj_serial", -1L) == deviceInfo.Info.Serial);
		}
		catch(FormatException)
		{
			// ignore
		}

		// Null is returned when no reader matches, the connection flag is unknown, or the states
		// did not change.
		if(node == null || !deviceInfo.Connected.HasValue)
			return null;

		string state = deviceInfo.Connected.Value //
			               ? "CONNECTED"
			               : "DISCONNECTED";
		return node.UpdateStates(localizer, state) ? node.ListCurrentStates : null;
	}
}
