/*
 * Builds the RsCommand packet that sends a command to a device. GetRsCommandDevice wraps the
 * device address, the name of the method that should return the result, and the struct from
 * getCommandParamsStruct. That struct maps each CommandParam through getCommandDataStruct into
 * nested structs. Each parameter's Values list becomes an array of one-member VALUE structs, with
 * the list's count sent alongside as LENGTHVALUE.
 */
using System.Linq;

namespace RunModule
{
    internal static class RsCommandHelper
    {
        private static RPCStruct getCommandDataStruct(CommandParam param)
        {
            // The same word is sent as TYPEDATA and TYPEVALUE and also names the nested struct's
            // member. A constant parameter therefore produces a member named CONSTANT, and a data
            // parameter produces one named DATA.
            string typeData = param.IsConstant ? "CONSTANT" : "DATA";

            return new RPCStruct(new[]
            {
                new RPCMember("NAME", new RPCString(param.Name)),
                new RPCMember("NUMBER", new RPCInt(param.Number)),
                new RPCMember("TYPEDATA", new RPCString(typeData)),
                new RPCMember(typeData, new RPCStruct(new []
                {
                    new RPCMember("NAME", new RPCString(param.ValueName)),
                    new RPCMember("NUMBER", new RPCInt(param.ValueNumber)),
                    new RPCMember("TYPEVALUE", new RPCString(typeData)),
                    new RPCMember("LENGTHVALUE", new RPCInt(param.Values.Count)),
                    new RPCMember("VALUES", new RPCArray(param.Values.Select(v => new RPCStruct(new [] { new RPCMember("VALUE", new RPCInt(v)) })))),
                }))
            });
        }

        /// <summary>
        /// The collection type is always sent as DATA, regardless of the IsConstant flags of the
        /// contained parameters.
        /// </summary>
        private static RPCStruct getCommandParamsStruct(CommandParams parameter)
        {
            return new RPCStruct(new[]
            {
                new RPCMember("NAME", new RPCString(parameter.Name)),
                new RPCMember("NUMBER", new RPCInt(parameter.Number)),
                new RPCMember("TYPESCOLLECT", new RPCString("DATA")),
                new RPCMember("COLLECTDATA", new RPCArray(parameter.Parameters.Select(p => getCommandDataStruct(p)))),
            });
        }

        /// <summary>
        /// The DEVICES array always holds exactly this one device, and CONTRLPERSON is always sent
        /// as 0.
        /// </summary>
        internal static OrionPacket GetRsCommandDevice(string returnMethodName, DeviceBase device, CommandParams parameter)
        {
            return new OrionPacket("RsCommand", true, new RPCStruct(new[]
            {
                new RPCMember("RSCOMMANDDEVICE", new RPCStruct(new []
                {
                    new RPCMember("DEVICES", new RPCArray(new[]
                    {
                        new RPCStruct(new[]
                        {
                            new RPCMember("ADDRESS", device.GetAddressStruct(false)),
                            new RPCMember("CONTRLPERSON", new RPCInt(0)),
                            new RPCMember("RESULTRETURNMETHOD", new RPCString(returnMethodName)),
                            new RPCMember("RSCOMMANDPARAMS", getCommandParamsStruct(parameter))
                        })
                    }))
                }))
            }));
        }
    }
}
