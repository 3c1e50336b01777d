/*
 * Handles relay control messages by turning each action into one or two CONTROLRELAY packets,
 * queued through AddReact and addressed through the parent Port, Pult and DeviceBase. It also
 * builds the relay's table row. When the PARTS parameter names partitions, that row carries the
 * mask, the control and wait times converted to eighths of a second, and the partition IDs.
 */
using System.Linq;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using dralaria.primitives.consts;

namespace RunModule
{
    internal class Relay : DeviceChild
    {
        internal Relay(Msg message, ILogger logger)
            : base(message, logger)
        {
        }

        /// <summary>
        /// Commands that do not pass mask, time or delay use mask 1 and zero time and delay. The
        /// answer comes back under the name ControlRelayResult.
        /// </summary>
        private OrionPacket getControlRelayPacket(int command, int mask = 1, int time = 0, int delay = 0)
        {
            var pkt = new OrionPacket("CONTROLRELAY", true,
                new RPCStruct(
                    new RPCMember("MethodNameForAnswer", new RPCString("ControlRelayResult")),
                    new RPCMember("COMPORT", new RPCInt(this.GetParent<Port>().Address)),
                    new RPCMember("PKUADDRESS", new RPCInt(this.GetParent<Pult>().Address)),
                    new RPCMember("DEVICEADDRESS", new RPCInt(this.GetParent<DeviceBase>().Address)),
                    new RPCMember("AGGREGATEADDRESS", new RPCInt(this.Address)),
                    new RPCMember("COMMAND", new RPCInt(command)),
                    new RPCMember("MASKNUMBER", new RPCInt(mask)),
                    new RPCMember("CONTROLTIME", new RPCInt(time)),
                    new RPCMember("WAITTIME", new RPCInt(delay)))
                );
            return pkt;
        }

        private void controlRelay(int command, ReactOperatorData operatorData, string actionName, int mask = 1, int time = 0, int delay = 0)
        {
            AddReact(getControlRelayPacket(command, mask, time, delay), actionName, operatorData, true);
        }

        protected override void onMessage(Msg message)
        {
            var od = new ReactOperatorData(message);
            // mask, delay and time are read for every message, but only the notify start and the
            // timed and blink actions use them.
            int mask = message.GetParamAsInt32("mask");
            int delay = message.GetParamAsInt32("delay");
            int time = message.GetParamAsInt32("time");
            // An action not listed below sends nothing.
            switch (message.Action)
            {
                case "RELEASE":
                    controlRelay(0x0, od, "В исходное состояние");
                    break;
                case "ON":
                    controlRelay(0x1, od, "Включить");
                    break;
                case "OFF":
                    controlRelay(0x2, od, "Выключить");
                    break;
                case "BEGIN_NOTIFY":
                    // Sends two packets in this order: program 0x3 with the timing, then 0xc with
                    // the same values.
                    controlRelay(0x3, od, "Задание параметров пуска", mask, time, delay);
                    controlRelay(0xc, od, "Пуск речевого оповещения", mask, time, delay);
                    break;
                case "END_NOTIFY":
                    // Sends two packets, 0x2 then 0xc, both with the default mask and zero times.
                    controlRelay(0x2, od, "Команда выключения реле");
                    controlRelay(0xc, od, "Стоп речевого оповещения");
                    break; 
                case "LAMP":
                    controlRelay(0x9, od, "Лампа");
                    break;
                case "PCN":
                    controlRelay(0xa, od, "ПЦН");
                    break;
                // Because the case labels admit only these six actions, BLINK_FROM_ON_TIME is the
                // only one that reaches the default arm of the switch below.
                case "ENABLE_ON_TIME":
                case "DISABLE_ON_TIME":
                case "BLINK_FROM_ON":
                case "BLINK_FROM_OFF":
                case "BLINK_FROM_ON_TIME":
                case "BLINK_FROM_OFF_TIME":
                    // Each timed and blink action sends its own relay program (0x3 to 0x8) with the
                    // given mask, time and delay.
                    controlRelay(message.Action switch
                    {
                        "ENABLE_ON_TIME" => 0x3,
                        "DISABLE_ON_TIME" => 0x4,
                        "BLINK_FROM_OFF" => 0x5,
                        "BLINK_FROM_ON" => 0x6,
                        "BLINK_FROM_OFF_TIME" => 0x7,
                        _ => 0x8
                    }, od, "Управление", mask, time, delay);
                    break;
            }
        }

        internal override DeviceListParser.ChildType OrionType => DeviceListParser.ChildType.Relay;

        /// <summary>
        /// Converts seconds text to 0.125 s steps. For example, "1,5" becomes 1.5 and gives 12, and
        /// "0.3" gives 2 because the cast truncates. Blank or unparsable text gives 0.
        /// </summary>
        private static int getTimeDigits(string timeString)
        {
            if (string.IsNullOrWhiteSpace(timeString))
            {
                return 0;
            }

            // A comma is turned into a dot before parsing, so the text is read with a dot as
            // decimal separator.
            if (!double.TryParse(timeString.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var timeInSeconds))
            {
                return 0;
            }

            int result = (int) (timeInSeconds / 0.125);
            return result;
        }

        internal TablesHelper.TableRaw GetTableRawWithPartitions()
        {
            var root = GetParent<OrionRoot>();
            var partitions = Utils.ParseSyncLib(DrarerexParams,
                root.FindAllChildren<Partition>(false), "PARTS",
                "type", "id");

            // Without partitions, the plain row is returned with no mask, timing or PARTS members.
            if (partitions.Count == 0)
            {
                return GetTableRaw();
            }

            var paramList = GetTableRaw().TableParams.ToList();
            // mask is sent as stored, while time and delay are stored as seconds text and
            // converted with getTimeDigits.
            paramList.Add(new TablesHelper.TableParam("MASKNUMBER", new RPCInt(DrarerexParams.GetParamAsInt32("mask"))));
            paramList.Add(new TablesHelper.TableParam("CONTROLTIME", new RPCInt(getTimeDigits(DrarerexParams.GetParam("time")))));
            paramList.Add(new TablesHelper.TableParam("WAITTIME", new RPCInt(getTimeDigits(DrarerexParams.GetParam("delay")))));
            // PARTS holds one structure per partition, containing only its OrionID.
            paramList.Add(new TablesHelper.TableParam("PARTS", new RPCArray(partitions.Select(ic => new RPCStruct(new RPCMember("ID", new RPCInt(ic.OrionID)))))));

            return new TablesHelper.TableRaw(paramList);
        }

        public override UnitType Type => UnitType.Relay;
    }
}
