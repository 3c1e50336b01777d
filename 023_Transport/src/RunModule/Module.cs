/*
 * Represents a module under a box. It builds its address from the box number and its own number,
 * spreads packed per-unit status bytes to matching children, and answers the info reply with a
 * firmware-version message. On init, module 1 subscribes itself on the parent channel, while every
 * other module sends an info request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using Transport;
using Transport.Parse;

namespace RunModule
{
	internal class Module : SubUnitObject
	{
		private ProtoMessage subscribeMessage;
		private ProtoMessage infoMessage;
		internal Module(DRAREREX.Misc.Msg message, byte unitType)
			: base(message, unitType, (byte)RunModule.UnitType.Root)
		{
		}
		protected override UnitAddressChain createAddress()
		{
			return UnitAddressChain.CreateModule((byte)GetParent<Box>().Number, (byte)Number, UnitType);
		}


		/// <summary>
		/// Status byte i goes to the child with local number start plus i and the same local type.
		/// E.g. start 5 with three bytes addresses 5, 6 and 7, and missing children are skipped.
		/// </summary>
		internal void ProcessUnistatesPack(UnitID startSuid, IReadOnlyList<byte> statuses)
		{
			for(int i = 0; i<statuses.Count; i++)
			{
				var current = new UnitID((uint)(startSuid.LocalNumber+i), startSuid.LocalType);
				var child = FindFirstChild<SubUnitObject>(c=>c.Address.ID.Equals(current), false);
				if(child!=null)
				{
					child.ProcessUnifiedStatus(statuses[i]);
				}
			}
		}

		internal override void ProcessPacket(PacketR packet)
		{
			Log.LogDebug((int)CookieRange.RBCR, "rbcr. Subscription (cookie {cookie}) event of {type}[{id}] : {details}", packet.HeaderTo.Cookie.ToString("X2"),  CoreType, CoreId, packet);
			var info = $"I`m {CoreType}[{CoreId}]".PadRight(42);
			Log.LogDebug((int)CookieRange.RBCR, "{i}{details}", info, packet.ToString(this.Schema));

			// Only the info reply is handled here; other message numbers go to the base. An info
			// reply that fails to extract sends nothing.
			if(packet.MessageNumber.Value==infoMessage.number)
			{
				var response = packet.Data.ToList().Extract<Info>();
				if(response != null)
					SendMessage("LINK_OK", $"Версия прошивки модуля: {response.FirmwareVersion}");
			}
			else
				base.ProcessPacket(packet);

		}


		internal void ProcessChannelLink(bool isLink)
		{
			Log.LogDebug((int)CookieRange.RBCR, "rbcr. Module link: {0}", isLink);
			// Only a lost link produces a message; a restored link is just logged.
			if(!isLink) SendMessage("LINK_LOST", "");
		}

		protected override void onInit(Msg message)
		{
			base.onInit(message);

			subscribeMessage = schemaObject.messages.First(m=> m.name=="subscribe");
			infoMessage = schemaObject.messages.First(m=> m.name=="info");

			if(Address.Module == 1)
			{
				GetParent<IChannel>().AddSubscriber(this);
			}
			else
				push(new Info());
		}
	}
}
