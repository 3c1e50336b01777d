/*
 * Represents a valve that reports its state from a linked end-cap input and sends open or close
 * commands through a linked relay output. Both links are looked up by id in module 1 of the parent
 * box whenever parameters change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAREREX.Misc;
using Transport;
using Transport.Parse;

namespace RunModule
{
	internal sealed class Valve : RubiconTreeBase
	{
		internal InputLink? EndCapLink { get; private set;}
		internal OutputLink? ControlLink { get; private set; }

		internal Valve(Msg message): base(message) { }

		internal void UpdateLinks() => updateLinks(DrarerexParams);

		private void updateLinks(Msg message)
		{
			// Unsubscribing first stops repeated calls from stacking handlers. An id of 0 leaves
			// that link empty.
			SubUnitObject.StatusChanged -= onSubUnitObjectStatusChanged;
			ControlLink = null;
			EndCapLink = null;
			var container = GetParent<Box>().FindFirstChild<Module>(m => m.Address.Module == 1, false);
			if(container != null)
			{
				int ecId = message.GetParamAsInt32("endcap_id");
				int ctId = message.GetParamAsInt32("relay_id");
				if(ecId != 0)
					EndCapLink = container.FindFirstChild<InputLink>(i => i.RBCId == ecId, false);
				if(ctId != 0)
					ControlLink = container.FindFirstChild<OutputLink>(i => i.RBCId == ctId, false);

				// Если есть концевик - подписываемся на его события
				if(EndCapLink != null)
					SubUnitObject.StatusChanged += onSubUnitObjectStatusChanged;
			}
			refreshLinkedState();
		}

		private void refreshLinkedState()
		{
			var state = new List<string>();

			if(EndCapLink != null)
				state.Add(EndCapLink.IsOn ? "OPENED" : "CLOSED");
			else
				state.Add("UNKNOWN");

			// Sends a state message only when the list differs, e.g. OPENED to CLOSED; an
			// unchanged state sends nothing.
			if(!state.SequenceEqual(_currentStates))
			{
				_currentStates = state;
				SendMessage(SharpUtils.CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, state.First()));
			}
		}

		private void onSubUnitObjectStatusChanged(object sender, List<string>? e)
		{
			// The event is shared by all sub-units, so only events from this valve's end-cap are
			// acted on.
			if(sender == EndCapLink)
			{
				// Событие пришло от концевика: состояние задвижки следует за ним.
				refreshLinkedState();
			}
		}

		protected override void onInit(Msg message)
		{
			base.onInit(message);
		}

		protected override void onSetParams(Msg oldParams)
		{
			updateLinks(DrarerexParams);
		}

		protected override void onMessage(Msg message)
		{
			switch(message.Action)
			{
				case "OPEN":
				case "CLOSE":
				{
					if(ControlLink != null)
					{
						// OPEN maps to command byte 0x0E and CLOSE to 0x0F, pushed to the relay's
						// address with cookie 204. Without a relay, the action is ignored.
						GetParent<Channel>().Push(PacketR.Create(ControlLink.Address, new Command(message.Action == "OPEN" ? (byte)0x0E : (byte)0x0F).Build(), (byte)204));
					}
					break;
				}
			}
		}
	}
}
