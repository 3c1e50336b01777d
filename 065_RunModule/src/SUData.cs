/*
 * Configuration records for SUs and their device lines. SUCfg holds an SNID and config bytes.
 * SUCfgWithLines adds topology, booster and two train lines, and LadogaCfg adds a device list.
 * Constructors copy byte sequences into new lists and start the line and device lists empty.
 */
using System.Collections.Generic;

namespace RunModule
{
	internal class TrainCfg
	{
		internal byte Number { get; private set; }
		internal Protocol.AUTypes TrainType { get; private set; }
		internal uint Serial { get; private set; }
		internal List<byte> ConfigData { get; private set; }

		internal TrainCfg(byte number, Protocol.AUTypes trainType, uint serial, IEnumerable<byte> cfgData)
		{
			Number = number;
			TrainType = trainType;
			Serial = serial;
			ConfigData = new List<byte>(cfgData);
		}
    }

    internal class LadogaTrainCfg
    {
        internal byte Number { get; private set; }
        internal Protocol.LadogaDevTypes TrainType { get; private set; }
        /// <summary>
        /// The serial is 16 bits here, against 32 bits in TrainCfg.
        /// </summary>
        internal ushort Serial { get; private set; }
        internal List<byte> ConfigData { get; private set; }

        internal LadogaTrainCfg(byte number, Protocol.LadogaDevTypes trainType, ushort serial, IEnumerable<byte> cfgData)
        {
            Number = number;
            TrainType = trainType;
            Serial = serial;
            ConfigData = new List<byte>(cfgData);
        }
    }

	internal class SUCfg
	{
		internal SNID SuSNID { get; private set; }
		internal List<byte> ConfigData { get; private set; }

		internal SUCfg(SNID snid, IEnumerable<byte> cfgData)
		{
			SuSNID = snid;
			ConfigData = new List<byte>(cfgData);
		}
	}

	/// <summary>
	/// Base class of PPKCfg; unlike the properties, the two line lists are public fields that can
	/// be reassigned.
	/// </summary>
	internal class SUCfgWithLines : SUCfg
	{
		internal byte Topology { get; private set; }
		internal byte Booster { get; private set; }
		internal List<TrainCfg> TrainLine1;
		internal List<TrainCfg> TrainLine2;

		internal SUCfgWithLines(SNID snid, byte topology, byte booster, IEnumerable<byte> cfgData)
			: base (snid, cfgData)
		{
			Topology = topology;
			Booster = booster;
			TrainLine1 = new List<TrainCfg>();
			TrainLine2 = new List<TrainCfg>();
		}
	}

    internal class LadogaCfg : SUCfg
    {
        internal List<LadogaTrainCfg> Devices;

        internal LadogaCfg(SNID snid, IEnumerable<byte> cfgData)
            : base (snid, cfgData)
        {
            Devices = new List<LadogaTrainCfg>();
        }
    }
}
