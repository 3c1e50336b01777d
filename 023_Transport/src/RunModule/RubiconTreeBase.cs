/*
 * Base node for the tree. It keeps a unit number read from the rbc_id parameter and a sorted list
 * of current states. It sends a set-state message only when that list changes.
 */
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using SharpUtils;

namespace RunModule;

internal class RubiconTreeBase: TreeBase
{
	internal readonly UInt32 Number;
	protected List<String> _currentStates;

	protected Channel Channel => this as Channel ?? GetParent<Channel>();
	protected ILogger Log => Channel.Log;
	protected Schema Schema => Channel.Schema;

	public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Undefined;

	internal RubiconTreeBase(Msg prms) : base(prms)
	{
		_currentStates = new List<String>();

		// These core types get UInt32.MaxValue. Any other type needs rbc_id, and without it the
		// object is deleted and Number stays 0.
		if (CoreType == "AX_RBCR" || CoreType == "AX_RBCR_CHANNEL" || CoreType == "AX_RBCR_VALVE")
		{
			Number = UInt32.MaxValue;
		}
		else
		{
			if (!prms.ContainsParam("rbc_id") || String.IsNullOrEmpty(prms.GetParam("rbc_id")))
			{
				base.DeleteObject();
				return;
			}

			Number = (UInt32)prms.GetParamAsInt32("rbc_id");
		}
	}
	internal void SetDisconnectedState()
	{
		_currentStates = new List<String> { "DISCONNECTED" };
	}

	/// <summary>
	/// States are split on '+' and sorted, so "B+A" becomes [A, B], which lets ChangeState compare
	/// them regardless of order.
	/// </summary>
	protected override void onInit(Msg message)
	{
		if (message.ContainsParam("initial_state"))
			_currentStates = message.GetParam("initial_state").Split(['+'], StringSplitOptions.RemoveEmptyEntries).OrderBy(st => st).ToList();
	}

	protected void sendSystemMessage(String param0)
	{
		SendMessage("SYS_INFO", param0);
	}
	/// <summary>
	/// Compares the sorted list with the current one and sends a message only on change; the
	/// message carries the states in the order given.
	/// </summary>
	internal void ChangeState(params String[] state)
	{
		var orderedState = state.OrderBy(st => st).ToList();

		if (!_currentStates.SequenceEqual(orderedState))
		{
			_currentStates = orderedState;
			SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, state));
		}
	}
	internal void ResetState()
	{
		ChangeState(this is LinkedBase || this is Area ? 
			"DISCONNECTED" : 
			"NON_STATEFUL");
	}
}
