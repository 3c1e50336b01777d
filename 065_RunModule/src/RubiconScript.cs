/*
 * Represents a PPK script and mirrors the area handling. Its network ID comes from RBC_ID with bit
 * 0x3000 set, its parameters go into a ScriptCfg, and START and STOP become CONTROL commands sent
 * through the parent RubiconPPK. On init it reports NORM right after reading the ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RunModule
{
	internal class RubiconScript : RubiconTreeBase, ITCOLinkedObject
	{
		public override dralaria.primitives.consts.UnitType Type
		{
			get { return dralaria.primitives.consts.UnitType.Undefined; }
		}

		/// <summary>
		/// Set by status processing and cleared when the ID is re-read or the PPK link changes.
		/// </summary>
		protected internal bool StatesReceived
		{
			get;
			private set;
		}
		internal ushort NetID { get; private set; }

		internal SNID ScriptSNID
		{
			get { return NetID != 0 ? SNID.Create(Protocol.NetDevTypes.PPK, GetParent<RubiconPPK>().Serial, NetID) : null; }
		}

		internal RubiconScript(DRAREREX.Misc.Msg message)
			: base(message)
		{
			NetID = 0;
			StatesReceived = false;
		}

		internal ScriptCfg GetCfgItem()
		{
			// CFG_FLAGS keeps only its low byte and EVCODE is truncated to ushort; for example,
			// flags 0x1FF become 0xFF.
			return new ScriptCfg(NetID,
			                     (byte)(DrarerexParams.GetParamAsInt32(RubiconParams.CFG_FLAGS) & 0xFF),
			                     DrarerexParams.GetParam(RubiconParams.RBC_NAME),
			                     (ushort)DrarerexParams.GetParamAsInt32(RubiconParams.EVCODE),
			                     DrarerexParams.GetParam(RubiconParams.INST_DATA));
		}

		private void updateNetIDAndSNID(DRAREREX.Misc.Msg message)
		{
			ushort netID;
			if (!ushort.TryParse(message.GetParam(RubiconParams.RBC_ID), out netID))
			{
				sendSystemMessage("Некорректный номер скрипта");
				NetID = 0;
				return;
			}
			// For example, RBC_ID "7" gives NetID 0x3007; a parse failure leaves NetID at 0, which
			// blocks commands.
			NetID = (ushort)(netID | 0x3000);
			StatesReceived = false;
		}
		protected override void onInit(DRAREREX.Misc.Msg message)
		{
			base.onInit(message);
			updateNetIDAndSNID(message);
			compareAndSendNewStates("NORM");
		}
		protected override void onSetParams(DRAREREX.Misc.Msg oldParams)
		{
			updateNetIDAndSNID(DrarerexParams);
		}

		internal void PorcessStatus(RubiconStatus status, bool isForce)
		{
			StatesReceived = true;
			compareAndSendNewStates(Utils.GetAreaStatuses(status.Status, isForce).Max().ToString());
		}

		internal override void ProcessEvent(RubiconEvent eventRecord, RubiconTreeBase source, DRAREREX.Misc.Msg prepearedMessage, string param0, dralaria.brivirio.module.services.User user)
		{
			if (eventRecord.EventCode == 0)
				prepearedMessage.Action = Utils.GetAreaStatuses(eventRecord.StatusOrUser, false).Max().ToString();

			base.ProcessEvent(eventRecord, source, prepearedMessage, param0, user);
		}
		internal override void ProcessPPKLink(bool link)
		{
			compareAndSendNewStates(link ? "NORM" : "LINK_LOST");
			StatesReceived = false;
		}
		protected override void onMessage(DRAREREX.Misc.Msg message)
		{
			ushort command;
			switch (message.Action)
			{
				case "START":
					command = 10;
					break;
				case "STOP":
					command = 11;
					break;
				default:
					return;
			}

			// Checked after the action match, so unknown actions are ignored silently even when
			// the script is unconfigured.
			if (NetID == 0)
			{
				sendSystemMessage("Команда отклонена. Скрипт не сконфигурирован.");
				return;
			}
			// Same layout as the area command: SNID bytes, the two-byte command, then two zero
			// bytes.
			List<byte> asduData = new List<byte>(ScriptSNID.GetBytes(true));
			asduData.AddRange(BitConverter.GetBytes(command));
			asduData.Add(0);
			asduData.Add(0);

			GetParent<RubiconPPK>().AddReact(this, Protocol.Commands.CONTROL, asduData.ToArray());
		}
		/// <summary>
		/// The element argument is ignored; the result is null while NetID is 0.
		/// </summary>
		SNID ITCOLinkedObject.CreateLinkedSNID(ushort element)
		{
			return ScriptSNID;
		}
	}
}
