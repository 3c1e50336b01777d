/*
 * Represents a serial line in the unit tree. It exposes the line's settings from its parameter
 * message as an RPC structure, and it compares or overwrites those settings against a
 * DeviceListParser.Port entry. It also tracks whether a console on this line is being written.
 * Pult sets that flag through SetPultConfigurationStatus after a successful write request.
 * Progress results then pass through ProcessPKUConfigurationResult, which clears the flag at
 * completion, and Pult checks the flag on every port before it starts another write.
 */
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using dralaria.primitives.consts;

namespace RunModule
{
    internal class Port : OrionTreeBase
    {
        /// <summary>
        /// True from a successful console write request until a result reports completion. Pult
        /// reads it on all ports under the root so that only one write runs at a time.
        /// </summary>
        internal bool PultInConfiguration { get; private set; }

        private int _lastPKUProgress;

        internal Port(Msg message, ILogger logger)
            : base(message, logger)
        {
            _lastPKUProgress = 0;
        }

        internal void SetPultConfigurationStatus(bool isInConfiguration)
        {
            PultInConfiguration = isInConfiguration;
            // Starting a run resets the last reported progress to 0. A first result of 0% is then
            // not announced, but 5% is.
            if (isInConfiguration)
            {
                _lastPKUProgress = 0;
            }
        }

        protected override int getAddress(Msg message)
        {
            return message.GetParamAsInt32("address");
        }

        internal RPCStruct GetConfiguration()
        {
            // TYPEPORT and PORTSTATE are fixed values. LOOPSTATE is ACTIVE only when the active
            // parameter equals 1, and any other value gives DISACTIVE.
            RPCStruct s = new RPCStruct(
                    new RPCMember("TYPEPORT", new RPCString("COM")),
                    new RPCMember("NUMBERPORT", new RPCInt(this.Address)),
                    new RPCMember("TYPEPROTOCOL", new RPCInt(this.DrarerexParams.GetParamAsInt32("ptype"))),
                    new RPCMember("TYPECONVERTER", new RPCInt(this.DrarerexParams.GetParamAsInt32("ctype"))),
                    new RPCMember("PORTPRIORITY", new RPCInt(this.DrarerexParams.GetParamAsInt32("priority"))),
                    new RPCMember("PORTBAUD", new RPCInt(this.DrarerexParams.GetParamAsInt32("baud"))),
                    new RPCMember("PORTSTATE", new RPCString("OPEN")),
                    new RPCMember("LOOPSTATE", new RPCString(this.DrarerexParams.GetParamAsInt32("active") == 1
                        ? "ACTIVE"
                        : "DISACTIVE")));

            return s;
        }

        internal void ProcessPKUConfigurationResult(RPCStruct resultStruct)
        {
            int progress = resultStruct.Navigate<RPCInt>("Progress").Value;
            var everythingIsComplete = resultStruct.Navigate<RPCBool>("EverythingIsComplete");
            // A run ends when the optional EverythingIsComplete flag is true or progress reaches
            // 100. A missing flag counts as not complete.
            if ((everythingIsComplete != null && everythingIsComplete.Value) || progress == 100)
            {
                PultInConfiguration = false;
                SendSysMessage("Запись конфигурации в пульт завершена");
            }
            else
            {
                // Progress is announced only at multiples of 5 that differ from the previous
                // result. For example, 7 then 10 reports 10, and a following 10 is not reported
                // again.
                if (progress % 5 == 0 && progress != _lastPKUProgress)
                {
                    SendSysMessage($"Запись конфигурации: {progress}%");
                }
            }
            // Stored after every result, including the completing one, so the next comparison uses
            // the latest value.
            _lastPKUProgress = progress;
        }

        internal override int OrionID
        {
            // Port address in bits 16 to 23, so address 2 gives 0x00020000. Bits of the address
            // above the low byte are dropped.
            get { return (this.Address & 0xff) << 16; }
        }

        internal bool IsEqualToSync(DeviceListParser.Port sync)
        {
            // Compares the same six parameters that forcedUpdateDrarerexParamsFromSync writes.
            // active is stored as 1 or 0 and matched against the IsActive flag.
            return (this.DrarerexParams.GetParamAsInt32("address") == sync.Address)
                && (this.DrarerexParams.GetParamAsInt32("baud") == sync.Baud)
                && (this.DrarerexParams.GetParamAsInt32("ctype") == sync.Converter)
                && (this.DrarerexParams.GetParamAsInt32("ptype") == sync.Protocol)
                && (this.DrarerexParams.GetParamAsInt32("priority") == sync.Priority)
                && (this.DrarerexParams.GetParamAsInt32("active") == (sync.IsActive ? 1 : 0))
                ;
        }

        internal void forcedUpdateDrarerexParamsFromSync(DeviceListParser.Port sync)
        {
            this.DrarerexParams.SetParamInt("address", sync.Address);
            this.DrarerexParams.SetParamInt("baud", sync.Baud);
            this.DrarerexParams.SetParamInt("ctype", sync.Converter);
            this.DrarerexParams.SetParamInt("ptype", sync.Protocol);
            this.DrarerexParams.SetParamInt("priority", sync.Priority);
            this.DrarerexParams.SetParamInt("active", sync.IsActive ? 1 : 0);
        }

        protected override void onSetParams(Msg oldParams)
        {
            base.onSetParams(oldParams);
            // Only a change in one of these six line settings between the old and current
            // parameters enters the block.
            if (Utils.IsParamChanged(oldParams, this.DrarerexParams, "ptype")
                || Utils.IsParamChanged(oldParams, this.DrarerexParams, "ctype")
                || Utils.IsParamChanged(oldParams, this.DrarerexParams, "priority")
                || Utils.IsParamChanged(oldParams, this.DrarerexParams, "baud")
                || Utils.IsParamChanged(oldParams, this.DrarerexParams, "active")
                || Utils.IsParamChanged(oldParams, this.DrarerexParams, "address"))
            {
                var _ = this.Address;
            }
        }

        public override UnitType Type => UnitType.LINE;
    }
}
