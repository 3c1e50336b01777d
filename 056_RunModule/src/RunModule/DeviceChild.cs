/*
 * Base for elements under a device: they take multistate from their device and build address
 * structures and table rows from the port, pult and device above them. Each derives its ID by
 * putting its own address into the low byte of the device's ID.
 */
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;

namespace RunModule
{
    internal abstract class DeviceChild : OrionTreeBase
    {
        internal DeviceChild(Msg message, ILogger logger) : base(message, logger)
        {
        }
        internal abstract DeviceListParser.ChildType OrionType { get; }
        internal override bool IsMultistate
        {
            get
            {
                return GetParent<DeviceBase>().IsMultistate;
            }
        }
        internal virtual bool IsVirtualChild()
        {
            return false;
        }
        protected override bool canNotBeCreatedManually()
        {
            return String.IsNullOrWhiteSpace(DrarerexParams.GetParam("version"));
        }
        /// <summary>
        /// Uses the ADDR* names; getAddressStructEx below carries the same four addresses under the
        /// COMPORT, PKUADDRESS, DEVICEADDRESS and AGGREGATEADDRESS names, and derived types can
        /// override both.
        /// </summary>
        protected virtual RPCStruct getAddressStruct()
        {
            return new RPCStruct(
                new RPCMember("ADDRPORT", new RPCInt(GetParent<Port>().Address)), new RPCMember("ADDRPULT", new RPCInt(GetParent<Pult>().Address)), new RPCMember("ADDRDEVICE", new RPCInt(GetParent<DeviceBase>().Address)), 
                new RPCMember("ADDRELEMENT", new RPCInt(Address)));
        }
        protected virtual RPCStruct getAddressStructEx()
        {
            return new RPCStruct(new RPCMember("COMPORT", new RPCInt(GetParent<Port>().Address)), new RPCMember("PKUADDRESS", new RPCInt(GetParent<Pult>().Address)), new RPCMember("DEVICEADDRESS", new RPCInt(GetParent<DeviceBase>().Address)), new RPCMember("AGGREGATEADDRESS", new RPCInt(Address)));
        }
        internal override int OrionID
        {
            get
            {
                // & binds tighter than |, so this is the device's ID with the low byte of the
                // child address ORed in: device ID 0x1200 and address 5 give 0x1205.
                return GetParent<DeviceBase>().OrionID | Address & 0xFF;
            }
        }
        /// <summary>
        /// Empty unless a derived type overrides it.
        /// </summary>
        internal virtual List<TablesHelper.TableRaw> GetRdrAccessPointTableRaws()
        {
            return new List<TablesHelper.TableRaw>();
        }
        /// <summary>
        /// Builds one row holding the ID, the name parameter and the extended address struct.
        /// </summary>
        internal virtual TablesHelper.TableRaw GetTableRaw()
        {
            return new TablesHelper.TableRaw([new TablesHelper.TableParam("ID", new RPCInt(OrionID)), new TablesHelper.TableParam("NAME", new RPCString(DrarerexParams.GetParam("name"))),
            new TablesHelper.TableParam("DEVICEADDRESS", getAddressStructEx())]);
        }
    }
}
