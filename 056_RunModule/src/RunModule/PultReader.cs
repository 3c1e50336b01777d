/*
 * A reader attached directly to a console, whose ID and both address structures are built from the
 * parent Port and Pult addresses plus its own.
 */
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using dralaria.primitives.consts;

namespace RunModule
{
    internal class PultReader : Reader
    {
        internal PultReader(Msg message, ILogger logger)
            : base(message, logger)
        {
        }

        internal override int OrionID
        {
            // Console ID with the reader address in the low byte, e.g. console 3 on port 1 and
            // reader 2 give 0x01030002.
            get { return GetParent<Pult>().OrionID | (this.Address & 0xff); }
        }

        /// <summary>
        /// Uses the ADDRPORT and ADDRPULT naming, with the reader's own address as ADDRELEMENT.
        /// </summary>
        protected override RPCStruct getAddressStruct()
        {
            var s = new RPCStruct(
                    new RPCMember("ADDRPORT", new RPCInt(this.GetParent<Port>().Address)),
                    new RPCMember("ADDRPULT", new RPCInt(this.GetParent<Pult>().Address)),
                    new RPCMember("ADDRELEMENT", new RPCInt(this.Address)));

            return s;
        }

        /// <summary>
        /// The same three addresses under the COMPORT, PKUADDRESS and AGGREGATEADDRESS names.
        /// </summary>
        protected override RPCStruct getAddressStructEx()
        {
            var s = new RPCStruct(
                    new RPCMember("COMPORT", new RPCInt(this.GetParent<Port>().Address)),
                    new RPCMember("PKUADDRESS", new RPCInt(this.GetParent<Pult>().Address)),
                    new RPCMember("AGGREGATEADDRESS", new RPCInt(this.Address)));

            return s;
        }

        public override UnitType Type => UnitType.Reader;
    }
}
