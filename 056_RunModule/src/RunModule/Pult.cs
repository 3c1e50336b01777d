/*
 * Represents a console on a serial line. It builds address and configuration RPC structures from
 * its own address and its parent Port's address, and it handles the WRITE_PKU message by queueing
 * a configuration write. The write packet lists the console's assigned devices, with event
 * translation data built from all partitions and groups under the root. After a successful answer
 * the parent Port is marked as being configured, which blocks further WRITE_PKU requests on every
 * console until that port reports completion.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using dralaria.primitives.consts;

namespace RunModule
{
    internal class Pult : OrionTreeBase
    {
        internal Pult(Msg message, ILogger logger)
            : base(message, logger)
        {
        }

        internal RPCStruct GetConfiguration()
        {
            // Always throws InvalidOperationException, so console configuration cannot be taken
            // through this method.
            throw new System.InvalidOperationException();
        }

        internal override int OrionID
        {
            // Console address in bits 16 to 23 as in Port's layout, with the port address above it
            // in bits 24 to 31; readers add their own address in the low byte.
            get { return ((this.GetParent<Port>().Address & 0xff) << 24) | ((this.Address & 0xff) << 16); }
        }

        /// <summary>
        /// cutomFields selects the member names. False gives ADDRPORT, ADDRPULT and ADDRDEVICE,
        /// true gives COMPORT, PKUADDRESS and DEVICEADDRESS, and the device address is 0 in both
        /// cases.
        /// </summary>
        internal RPCStruct GetAddressStruct(bool cutomFields = false)
        {
            var s = new RPCStruct(
                new RPCMember(cutomFields ? "COMPORT" : "ADDRPORT", new RPCInt(this.GetParent<Port>().Address)),
                new RPCMember(cutomFields ? "PKUADDRESS" : "ADDRPULT", new RPCInt(this.Address)),
                new RPCMember(cutomFields ? "DEVICEADDRESS" : "ADDRDEVICE", new RPCInt(0)));

            return s;
        }

        private OrionPacket getWriteConfToPKUPacket()
        {
            // Partitions and groups come from the whole root. Devices come only from this console
            // and must have a device type other than None and assign equal to 1.
            var allGroups = this.GetParent<OrionRoot>().FindAllChildren<Group>(c => true, false);
            var allPartitions =
                this.GetParent<OrionRoot>().FindAllChildren<Partition>(c => true, false);
            var allDevices = this.FindAllChildren<DeviceBase>(
                    d => d.OrionDeviceType != DeviceListParser.DeviceType.None && d.DrarerexParams.GetParamAsInt32("assign") == 1,
                    false)
                .Select(ad => ad.GetTranslateEventsStruct(allPartitions, allGroups));
            var broadcastConfig = new RPCArray(allDevices);
            // An extra entry with device address 0 is appended after all device entries.
            broadcastConfig.Values.Add(new RPCStruct(new RPCMember("DEVICEADDRESS", new RPCInt(0)),
                new RPCMember("BROADCASTCONFIG", new RPCInt(0xFFFF))));

            // The answer is routed by the name WriteConfToPKUResult, and both passwords are taken
            // as text from the console's parameters.
            var writeConfToPKUPacket = new OrionPacket("WRITECONFTOPKU", true,
                new RPCStruct(
                    new RPCMember("MethodNameForAnswer", new RPCString("WriteConfToPKUResult")),
                    new RPCMember("DEVICEADDRESS",
                        new RPCStruct(
                            new RPCMember("COMPORT", new RPCInt(this.GetParent<Port>().Address)),
                            new RPCMember("PKUADDRESS", new RPCInt(this.Address)))),
                    new RPCMember("AUTHORITYPASSWORD", new RPCString(this.DrarerexParams.GetParam("authority_password"))),
                    new RPCMember("PROGRAMMERPASSWORD", new RPCString(this.DrarerexParams.GetParam("program_password"))),
                    new RPCMember("BROADCASTOBJECTLIST", broadcastConfig)));

            return writeConfToPKUPacket;
        }

        internal List<RPCStruct> GetConfigurationStructs()
        {
            var res = new List<RPCStruct>(FindAllChildren<DeviceBase>(c => true, false).Select(c => c.GetConfigurationStruct()));

            // A console with address 0 gets no entry of its own. Otherwise its entry is inserted
            // at index 0, ahead of the device entries.
            if (this.Address != 0)
            {
                res.Insert(0, new RPCStruct(
                    new RPCMember("ADDRESS", GetAddressStruct()),
                    new RPCMember("RPCSTATUSDEVICE", new RPCString("ON")),
                    new RPCMember("TYPE", new RPCInt(this.DrarerexParams.GetParamAsInt32("type"))),
                    new RPCMember("VERSION", new RPCInt(this.DrarerexParams.GetParamAsInt32("version")))
                ));
            }

            return res;
        }

        private async Task<bool> writePKUAsync(Transport.WriteDelegate writer, ReactOperatorData operatorData)
        {
            var answerPacket = await writer(getWriteConfToPKUPacket());
            // Only a successful answer marks the parent Port. A failed request leaves every
            // console free to start a write.
            var pultSuccess = checkAnswerAndNotify(answerPacket, "конфигурация пульта С2000", operatorData, true);

            if (pultSuccess)
            {
                this.GetParent<Port>().SetPultConfigurationStatus(true);
                return true;
            }

            return false;
        }

        protected override void onMessage(Msg message)
        {
            switch (message.Action)
            {
                case "WRITE_PKU":
                {
                    // Rejects the request while any port under the root has a console write in
                    // progress. That flag is set only once the answer arrives in writePKUAsync.
                    if (this.GetParent<OrionRoot>().FindAllChildren<Port>(p => p.PultInConfiguration, false).Count != 0)
                    {
                        SendSysMessage("Отклонено. Конфигурация уже пишется в один из пультов.");
                        return;
                    }
                    // The write runs later through the root's core queue, carrying the operator
                    // data from this message.
                    this.GetParent<OrionRoot>().AddCoreReactAsync(writer => writePKUAsync(writer, new ReactOperatorData(message)));
                    break;
                }
            }
        }

        public override UnitType Type => UnitType.Controller;
    }
}
