/*
 * Represents one PPK area in the object tree. It derives its network ID from RBC_ID on init and on
 * every parameter change, packs its settings and linked child nodes into an AreaCfg, and turns
 * area actions into CONTROL commands sent through the parent RubiconPPK. A NetID of 0 means
 * unconfigured: AreaSNID is then null and commands are rejected.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RunModule
{
	internal class RubiconArea : RubiconTreeBase, ITCOLinkedObject
	{
		public override dralaria.primitives.consts.UnitType Type
		{
			get { return dralaria.primitives.consts.UnitType.Area; }
		}

		/// <summary>
		/// True only after a status has been processed; cleared when the ID is re-read or the PPK
		/// link changes.
		/// </summary>
		protected internal bool StatesReceived
		{
			get;
			private set;
		}

		internal ushort NetID { get; private set; }

		internal SNID AreaSNID
		{
			get { return NetID != 0 ? SNID.Create(Protocol.NetDevTypes.PPK, GetParent<RubiconPPK>().Serial, NetID) : null; }
		}

		internal RubiconArea(DRAREREX.Misc.Msg message)
			: base(message)
		{
			NetID = 0;
			StatesReceived = false;
		}

		internal AreaCfg GetCfgItem()
		{
			List<byte> cfgData = new List<byte>();

			// Eight parameters, each truncated to ushort and written in machine byte order, give
			// 16 bytes; for example, 70000 becomes 4464.
			cfgData.AddRange(BitConverter.GetBytes((ushort)DrarerexParams.GetParamAsInt32(RubiconParams.SNS_NUM_TO_FIRE)));
			cfgData.AddRange(BitConverter.GetBytes((ushort)DrarerexParams.GetParamAsInt32(RubiconParams.AUTOREC_TIME)));
			cfgData.AddRange(BitConverter.GetBytes((ushort)DrarerexParams.GetParamAsInt32(RubiconParams.RESET_TIME)));
			cfgData.AddRange(BitConverter.GetBytes((ushort)DrarerexParams.GetParamAsInt32(RubiconParams.EXTING_DELAY)));
			cfgData.AddRange(BitConverter.GetBytes((ushort)DrarerexParams.GetParamAsInt32(RubiconParams.DISARM_DELAY)));
			cfgData.AddRange(BitConverter.GetBytes((ushort)DrarerexParams.GetParamAsInt32(RubiconParams.ARM_DELAY)));
			cfgData.AddRange(BitConverter.GetBytes((ushort)DrarerexParams.GetParamAsInt32(RubiconParams.OFF_S_TIME)));
			cfgData.AddRange(BitConverter.GetBytes((ushort)DrarerexParams.GetParamAsInt32(RubiconParams.CFG_FLAGS)));

			// Only TCO children that already have a TCSNID become nodes.
			List<AreaNodeCfg> nodes = FindAllChildren<RubiconTCOBase>(tco => tco.TCSNID != null).Select(tco => tco.GetCfgItem()).ToList();

			return new AreaCfg(NetID, DrarerexParams.GetParam(RubiconParams.RBC_NAME), nodes, cfgData);
		}

		/// <summary>
		/// Depth-first search for a cycle of area links, called with an empty path; it returns true
		/// if no cycle is reached. On a cycle it returns false with the walked chain in path; for
		/// example, A linking B and B linking A leaves [A, B].
		/// </summary>
		internal bool TryEvolveLinkRecoursively(IEnumerable<RubiconArea> allAreas, List<RubiconArea> path)
		{
			RubiconArea startArea = path.Count == 0 ? this : path.Last();
			if (path.Count == 0)
				path.Add(startArea);

			foreach (RubiconTCOAreaLink link in startArea.FindAllChildren<RubiconTCOAreaLink>(tco => tco.TCSNID != null))
			{
				// A link to an area that is not in the list is skipped, and the remaining links
				// are still checked.
				RubiconArea nextArea = allAreas.FirstOrDefault(a => a.AreaSNID.NetID == link.TCSNID.NetID);
				if (nextArea == null)
					continue;

				if (path.Contains(nextArea))
					return false;
				
				path.Add(nextArea);

				// Recursing on a copy lets this level drop its added area and try the next link;
				// the copy is kept only on failure, to report the chain.
				List<RubiconArea> newPath = new List<RubiconArea>(path);

				if (!TryEvolveLinkRecoursively(allAreas, newPath))
				{
					path.Clear();
					path.AddRange(newPath);
					return false;
				}

				path.RemoveAt(path.Count - 1);
			}

			return true;
		}

		private void updateNetIDAndSNID(DRAREREX.Misc.Msg message)
		{
			ushort netID;
			if (!ushort.TryParse(message.GetParam(RubiconParams.RBC_ID), out netID))
			{
				sendSystemMessage("Некорректный номер области");
				NetID = 0;
				return;
			}
			// Sets bit 0x4000 on the parsed number; for example, RBC_ID "5" gives NetID 0x4005.
			NetID = (ushort)(netID | 0x4000);
			StatesReceived = false;
		}
		protected override void onInit(DRAREREX.Misc.Msg message)
		{
			base.onInit(message);
			updateNetIDAndSNID(message);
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
			// Event code 0 carries a status, so the action is replaced by the largest decoded
			// status.
			if (eventRecord.EventCode == 0)
				prepearedMessage.Action = Utils.GetAreaStatuses(eventRecord.StatusOrUser, false).Max().ToString();

			base.ProcessEvent(eventRecord, source, prepearedMessage, param0, user);
		}

		internal override void ProcessPPKLink(bool link)
		{
			compareAndSendNewStates(link ? "NORM" : "LINK_LOST");
			StatesReceived = false;
		}

		private void bypassAll()
		{
			FindAllChildren<RubiconTCOBase>(false).ForEach(tco => tco.ToBypass());
		}
		protected override void onMessage(DRAREREX.Misc.Msg message)
		{
			ushort command;

			switch (message.Action)
			{
				case "RESET":
					command = 1;
					break;
				case "ARM":
					command = 60;
					break;
				case "DISARM":
					command = 61;
					break;
				case "BYPASS_NOT_DUTY":
					command = 52;
					break;
				case "DUTY_BYPASSED":
					command = 53;
					break;
				case "BYPASS_ALL":
					// Handled locally by bypassing every TCO child, so it runs even when NetID is
					// 0.
					bypassAll();
					return;
				default:
					return;
			}

			if (NetID == 0)
			{
				sendSystemMessage("Команда отклонена. Область не сконфигурирована.");
				return;
			}

			// Payload: area SNID bytes, the two-byte command code, then two zero bytes.
			List<byte> asduData = new List<byte>(AreaSNID.GetBytes(true));
			asduData.AddRange(BitConverter.GetBytes(command));
			asduData.Add(0);
			asduData.Add(0);

			GetParent<RubiconPPK>().AddReact(this, Protocol.Commands.CONTROL, asduData.ToArray());
		}

		SNID ITCOLinkedObject.CreateLinkedSNID(ushort element)
		{
			return AreaSNID;
		}
	}
}
