/*
 * Plain configuration records for scripts, areas, area nodes and a whole PPK.
 * RubiconArea.GetCfgItem builds AreaCfg and RubiconScript.GetCfgItem builds ScriptCfg. Each
 * constructor sets read-only properties once. Constructors that take byte or node sequences copy
 * them into new lists, so later changes to the caller's sequence do not reach the record.
 */
using System.Collections.Generic;

namespace RunModule
{
	internal class ScriptCfg
	{
		static internal readonly int INSTRUCTION_SIZE = 12;

		internal ushort NetID { get; private set; }
		internal byte CfgFlags { get; private set; }
		internal string PPKName { get; private set; }
		internal ushort EvCode { get; private set; }
		internal string InstructionsData { get; private set; }

		internal ScriptCfg(ushort netID, byte cfgFlags, string ppkName, ushort evCode, string instructionsData)
		{
			NetID = netID;
			CfgFlags = cfgFlags;
			PPKName = ppkName;
			EvCode = evCode;
			InstructionsData = instructionsData;
		}
	}

	internal class AreaCfg
	{
		internal ushort NetID { get; private set; }
		internal string PPKName { get; private set; }
		internal List<AreaNodeCfg> Nodes { get; private set; }
		internal List<byte> ConfigData { get; private set; }

		internal AreaCfg(ushort netID, string ppkName, IEnumerable<AreaNodeCfg> nodes, IEnumerable<byte> configData)
		{
			NetID = netID;
			PPKName = ppkName;
			Nodes = new List<AreaNodeCfg>(nodes);
			ConfigData = new List<byte>(configData);
		}
	}

	internal class AreaNodeCfg
	{
		internal SNID NodeSNID { get; private set; }
		internal byte UseCaseType { get; private set; }
		internal string NodeName { get; private set; }
		internal List<byte> UseCaseData { get; private set; }

		internal AreaNodeCfg(SNID nodeSNID, byte useCaseType, string nodeName, IEnumerable<byte> useCaseData)
		{
			NodeSNID = nodeSNID;
			UseCaseType = useCaseType;
			NodeName = nodeName;
			UseCaseData = new List<byte>(useCaseData);
		}

        /// <summary>
        /// Formats as the use-case type shown through Protocol.TCUsecases, then the node SNID; a
        /// byte with no matching enum member prints as its number.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1}", (Protocol.TCUsecases)UseCaseType, NodeSNID);
        }
    }

	internal class PPKCfg : SUCfgWithLines
	{
		internal List<SUCfg> SUs;
		internal List<AreaCfg> Areas;
		internal List<ScriptCfg> Scripts;
		internal List<byte> EthernetData;

		/// <summary>
		/// The base SNID is built from the PPK device type, the given serial and the fixed
		/// PPK_NET_ID, so only the serial differs between panels; the SU, area and script lists
		/// start empty.
		/// </summary>
		internal PPKCfg(ushort serial, byte topology, byte booster, IEnumerable<byte> ppkCommonData, IEnumerable<byte> ethernetData)
			: base(SNID.Create(Protocol.NetDevTypes.PPK, serial, RubiconSUBase.PPK_NET_ID), topology, booster, ppkCommonData)
		{
			SUs = new List<SUCfg>();
			Areas = new List<AreaCfg>();
			Scripts = new List<ScriptCfg>();
			EthernetData = new List<byte>(ethernetData);
		}
	}
}
