/*
 * Controller SU whose children are LadogaChildBase devices in slots 1..31. getCfgData packs the
 * controller's own settings plus one entry per slot into the configuration written for it.
 * ProcessReadedCfg compares a configuration read back from the hardware with the child objects and
 * asks the core to delete, update or create children. onMessage sends one delete request that
 * covers this SU as a whole.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using dralaria.primitives.consts;

using DRAREREX.Misc;

using SharpUtils;

namespace RunModule
{
    /// <summary>
    /// ТУ Ладога-РК
    /// </summary>
    internal class LadogaRK : RubiconSUBase
    {
        public override UnitType Type { get => UnitType.Controller; }

        public LadogaRK(Msg message) : base(message) { }

        internal override Protocol.NetDevTypes SUType => Protocol.NetDevTypes.RK;

        /// <summary>
        /// Parses the controller header bytes: byte 0 is the network number, byte 1 is the
        /// frequency, and byte 2 holds INTERVAL in its low nibble and RETRY in its high nibble.
        /// </summary>
        internal static Dictionary<string, Object> CreateConfigParams(List<byte> cfgData) {
            return new Dictionary<string, object>()
            {
                {RubiconParams.NET_NUMBER, cfgData[0] },
                {RubiconParams.FREQUENCY, cfgData[1] },
                {RubiconParams.INTERVAL, ( cfgData[2] & 0x0F) },
                {RubiconParams.RETRY, ( ( cfgData[2] >> 4 ) & 0x0F) },
            };
        }

        /// <summary>
        /// Layout: 3 header bytes, then 4 bytes for each of the 31 slots, for 127 bytes in all. A
        /// slot entry holds the child's Serial in BitConverter byte order, its TRType with 0x80 set
        /// when BINDED is "1", and INTERVAL | RETRY &lt;&lt; 4. An empty slot is four zero bytes.
        /// </summary>
        protected override List<byte> getCfgData()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)DrarerexParams.GetParamAsInt32(RubiconParams.NET_NUMBER));
            list.Add((byte)DrarerexParams.GetParamAsInt32(RubiconParams.FREQUENCY));
            // поддержка Interval
            list.Add((byte)(DrarerexParams.GetParamAsInt32(RubiconParams.INTERVAL) |
                DrarerexParams.GetParamAsInt32(RubiconParams.RETRY) << 4));
            for (ushort address = LadogaChildBase.RK_ADDR_MIN; address <= LadogaChildBase.RK_ADDR_MAX; address++)
            {
                // If several children share an address, only the first one found is written.
                LadogaChildBase currChild = FindFirstChild<LadogaChildBase>(l => l.Address == address, false);
                if (currChild == null)
                {
                    list.AddRange(Enumerable.Repeat((byte)0, 4));
                    continue;
                }
                list.AddRange(BitConverter.GetBytes(currChild.Serial));
                byte serialHigh = (byte)currChild.TRType;
                // бит привязанности
                if (currChild.DrarerexParams.GetParam(RubiconParams.BINDED) == "1")
                    serialHigh |= 0x80;
                list.Add(serialHigh);
                list.Add((byte)(currChild.DrarerexParams.GetParamAsInt32(RubiconParams.INTERVAL) |
                                currChild.DrarerexParams.GetParamAsInt32(RubiconParams.RETRY) << 4));
            }
            return list;
        }

        /// <summary>
        /// Each slot is compared with the child at that address. A bound child with no read entry
        /// is deleted. A child whose serial or bound bit differs from the read entry is updated
        /// with parameters built from that entry. A read entry that is bound but has no child is
        /// created when Utils knows its train type. Unbound entries without a child, and unbound
        /// children without an entry, are left alone.
        /// </summary>
        internal override void ProcessReadedCfg(SUCfg readedCfg)
        {
            // Проверка конфигурационных данных, не используем, только оповещаем
            if (readedCfg == null || !(readedCfg is LadogaCfg))
                return;
            LadogaCfg ladogaCfg = readedCfg as LadogaCfg;
            for (byte address = LadogaChildBase.RK_ADDR_MIN; address <= LadogaChildBase.RK_ADDR_MAX; ++address)
            {
                LadogaTrainCfg currDevice = ladogaCfg.Devices.FirstOrDefault(t => t.Number == address);
                LadogaChildBase child = FindFirstChild<LadogaChildBase>(c => c.Address == address, false);
                Dictionary<string, Object> rubiconParams = null;
                if (currDevice != null)
                {
                    rubiconParams = LadogaChildBase.CreateConfigParams(currDevice.ConfigData);
                    rubiconParams.Add(RubiconParams.SERIAL, currDevice.Serial);
                    rubiconParams.Add(RubiconParams.NUMBER, currDevice.Number);
                }
                if (currDevice == null && child != null && child.DrarerexParams.GetParam(RubiconParams.BINDED) == "1")
                    SendMessage(CoreMessageHelper.GetDeleteObjectMessage(child.CoreType, child.CoreId));
                else if (currDevice != null && child != null)
                {
                    // The local bound state comes from the BINDED parameter; the remote one comes
                    // from bit 0x80 of the first config byte read.
                    bool local = child.DrarerexParams.GetParam(RubiconParams.BINDED) == "1",
                         remote = (currDevice.ConfigData[0] & 0x80) == 0x80;
                    if (child.Serial != currDevice.Serial || local != remote)
                        SendMessage(CoreMessageHelper.GetUpdateObjectMessage(child.CoreType, child.CoreId, rubiconParams));
                }
                else if ((currDevice != null) && (child == null) && ((currDevice.ConfigData[0] & 0x80) == 0x80) &&
                         Utils.TryGetLadogaTrainData(currDevice.TrainType, out string type, out Type reactCRC, out string port))
                {
                    SendMessage(CoreMessageHelper.GetCreateObjectMessage(type, CoreId, rubiconParams));
                }
            }
        }

        protected override void onMessage(Msg message) {
            // Обработка удаления всех устроств
            if (message.Action != "BIND_DELETE" || !GetParent<RubiconPPK>().TransportReady)
                return;
            // Uses this SU's own SNID through the explicit interface with element 0; nothing is
            // sent when RubiconSUBase returns null.
            SNID pultSnid = ((ITCOLinkedObject)this).CreateLinkedSNID(0);
            if (pultSnid == null)
                return;
            // The request is the literal byte 0x04 followed by the SNID bytes, with no address or
            // type bytes.
            List<byte> data = new List<byte>() { 0x04 };
            data.AddRange(pultSnid.GetBytes(false));
            GetParent<RubiconPPK>().AddReact(this, Protocol.Commands.WIRELESS, data.ToArray());
        }
    }
}
