/*
 * Builds the outgoing OrionPacket requests for subscription, hello and configuration. Also turns a
 * parsed device list into Msg commands that create or update objects in the existing object tree.
 * Creation goes pult, then its reader, then devices, then device children, so a parent's create
 * message always comes before its children's. Updates match each parsed item to the tree object
 * with the same address: a changed type or version yields system messages plus an update message,
 * a changed ACS flag yields delete and re-create, missing objects are created and stale children
 * deleted. State changes with no other update are assigned to the tree objects and collected in
 * the caller's statesToUpdate dictionary instead of becoming messages.
 */
using DRAREREX.Misc;
using System;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using SharpUtils;

namespace RunModule
{
    static class TransportModelsExtensions
    {
        /// <summary>
        /// The end point's address and port go into IPSERVER and PORTSERVER, next to fixed login
        /// and subscription members.
        /// </summary>
        internal static OrionPacket CreateSubscriptionPacket(this IPEndPoint endPoint)
        {
            OrionPacket packet = new OrionPacket("SETSUBSCRIBE",
                    new RPCStruct(
                        new RPCMember("IPSERVER", new RPCString(endPoint.Address.ToString())),
                        new RPCMember("PORTSERVER", new RPCInt(endPoint.Port)),
                        new RPCMember("LOGIN", new RPCString("ADMINISTRATOR")),
                        new RPCMember("PASSWORD", new RPCString("ORION")),
                        new RPCMember("SCRIBE", new RPCInt(65535)),
                        new RPCMember("SCRIBEPORTS", new RPCString("SCRIBEALLPORTS"))));
            return packet;
        }

        /// <summary>
        /// The identifier is wrapped unchanged in a single GUID member.
        /// </summary>
        internal static OrionPacket CreateHelloPacket(this string guid)
        {
            OrionPacket packet = new OrionPacket("HELLO", false,
                    new RPCStruct(
                        new RPCMember("GUID", new RPCString(guid.ToString()))));
            return packet;
        }

        /// <summary>
        /// Same member names as CreateConfigurationRequest, but with zero ports and empty PORTS and
        /// DEVICES arrays.
        /// </summary>
        internal static OrionPacket CreateFinalizeRequest()
        {
            OrionPacket packet = new OrionPacket("SETCONFIGURATIONHWSRV", true,
                        new RPCStruct(
                            new RPCMember("COUNTPORTS", new RPCInt(0)),
                            new RPCMember("PORTS", new RPCArray()),
                            new RPCMember("DEVICES", new RPCArray())));
            return packet;
        }

        internal static OrionPacket CreateConfigurationRequest(this List<Port> ports)
        {
            // Flattens the configuration structs of every pult under every port into one list,
            // ordered by port and then by pult; the predicate accepts every pult.
            List<RPCStruct> devices = ports
                        .SelectMany(port => port.FindAllChildren<Pult>(pult => true, false).SelectMany(pult => pult.GetConfigurationStructs()))
                            .ToList();

            // COUNTPORTS is the list count, so two ports give 2, and PORTS holds one configuration
            // per port in list order.
            OrionPacket packet = new OrionPacket("SETCONFIGURATIONHWSRV", true, new RPCStruct(
                                            new RPCMember("COUNTPORTS", new RPCInt(ports.Count)),
                                            new RPCMember("PORTS", new RPCArray(ports.Select(p => p.GetConfiguration()))),
                                            new RPCMember("DEVICES", new RPCArray(devices))));

            return packet;
        }

        /// <summary>
        /// A null answer means no reply and a fault method name means rejected authorisation;
        /// anything else counts as connected with an empty message.
        /// </summary>
        internal static ConnectionMessage CheckSubscribeMessage(this OrionPacket subscribeAnswer)
        {
            if (subscribeAnswer == null)
                return new ConnectionMessage(false, "Нет ответа на запрос подписки");
            if (subscribeAnswer.MethodName == "fault")
                return new ConnectionMessage(false, "Ошибка авторизации");
            return new ConnectionMessage(true, String.Empty);
        }

        internal static List<Msg> GetCreatePultMessages(this DeviceListParser.Pult pult, string portId)
        {
            // Ids are dotted paths: port id 3 and pult address 5 give 3.5, and that pult's reader
            // becomes 3.5.1.
            string pultId = $"{portId}.{pult.Address}";
            // Address 0 gets a fixed interface-converter name instead of the type-based default
            // name.
            string name = pult.Address == 0
                             ? $"Преобразователь интерфейсов {pultId}"
                             : $"{Utils.GetDeviceDefaultName(pult.Type)} #{pult.Address} {pultId}";

            var paramsDic = new Dictionary<string, object>()
            {
                { "type", pult.Type },
                { "version", pult.Version },
                { "name",  name },
                { "obj_state", Utils.GetStringState(pult.State) }
            };

            var messages = new List<Msg>() { CoreMessageHelper.GetCreateObjectMessage("SDK_ORION_PULT", pultId, portId, paramsDic) };

            // Only a pult with a nonzero address gets a reader, created right after the pult so
            // that its parent exists first.
            if (pult.Address != 0)
            {
                var readerParamsDic = new Dictionary<string, object>()
                {
                    { "version", "000" },
                    { "name",  $"Считыватель пульта {pultId} #1" }
                };
                messages.Add(CoreMessageHelper.GetCreateObjectMessage("SDK_ORION_PULT_READER", pultId + ".1", pultId, readerParamsDic));
            }
            // Device messages come last, each device followed by its children.
            messages
                .AddRange(pult.Devices.SelectMany(d => d.GetCreationDevices(pultId)));

            return messages;
        }

        /// <summary>
        /// Handles one pult that already exists in the tree. statesToUpdate is filled in place with
        /// objects whose state changed with no other update.
        /// </summary>
        internal static List<Msg> GetUpdatePultMessages(this DeviceListParser.Pult pult, Pult intellectPult, Dictionary<OrionTreeBase, List<string>> statesToUpdate)
        {
            var messages = new List<Msg>();
            // A version change at a nonzero address is reported as a system message, and
            // processing continues.
            if (intellectPult.Address != 0
                && intellectPult.DrarerexParams.GetParamAsInt32("version") != pult.Version)
            {
                var updateErrorMsg = new Msg(intellectPult.CoreType, intellectPult.CoreId, "SYSTEM_MESSAGE");
                updateErrorMsg.SetParam("param0", "Изменение версии пульта!");
                messages.Add(updateErrorMsg);
            }
            // Adds a reader at address 1 when the pult has no such child; this check runs whatever
            // the pult's address.
            if (intellectPult.FindFirstChild<PultReader>(pr => pr.Address == 1, false) == null)
            {
                var readerParamsDic = new Dictionary<string, object>()
                {
                    { "version", "000" },
                    { "name",  $"Считыватель пульта {intellectPult.CoreId} #1" }
                };
                messages.Add(CoreMessageHelper.GetCreateObjectMessage("SDK_ORION_PULT_READER", intellectPult.CoreId + ".1", intellectPult.CoreId, readerParamsDic));
            }

            var newStates = pult.GetStateList(intellectPult.IsMultistate);
            var isStatesEqual = intellectPult.CheckStatesEqual(newStates);

            // Any earlier message, either the version notice or a new reader, leads to a full
            // update message with type and version, plus obj_state only if the states differ. With
            // no earlier messages, changed states go to statesToUpdate instead. Both branches call
            // AssignStates first, so the tree object holds the new states.
            if (messages.Count > 0)
            {
                var paramsDic = new Dictionary<string, object>()
                {
                    { "type", pult.Type },
                    { "version", pult.Version }
                };

                if (!isStatesEqual)
                {
                    intellectPult.AssignStates(newStates);
                    paramsDic.Add("obj_state", string.Join("|", newStates));
                }
                messages.Add(CoreMessageHelper.GetUpdateObjectMessage(intellectPult.CoreType, intellectPult.CoreId, paramsDic));
            }
            else if (!isStatesEqual)
            {
                intellectPult.AssignStates(newStates);
                statesToUpdate[intellectPult] = newStates;
            }

            // Pairs each parsed device with the existing child at the same address, or with null.
            // Null pairs are created under the pult's CoreId; the others are updated.
            var treeDevices = pult.Devices
                .Select(d => new TreeDeviceInfo(pult, d, intellectPult.FindFirstChild<DeviceBase>(ic => ic.Address == d.Address, false)))
                    .ToList();

            messages.AddRange(treeDevices.SelectMany(info => info.IntellectDevice == null
                                                                ? info.Device.GetCreationDevices(intellectPult.CoreId)
                                                                : GetUpdateDeviceMessages(info.Device, info.IntellectDevice, statesToUpdate)));

            return messages;
        }

        static List<Msg> GetCreationDevices(this DeviceListParser.Device device, string pultId)
        {
            string deviceId = $"{pultId}.{device.Address}";
            var name = $"{Utils.GetDeviceDefaultName(device.Type)} #{device.Address} {deviceId}";
            var paramsDic = new Dictionary<string, object>()
            {
                    { "type", device.Type },
                    { "version", device.Version },
                    { "name",  name },
                    { "obj_state", Utils.GetStringState(device.State)}
            };

            // Children in state 187 are skipped here whatever the setting, whereas CreateChildren
            // skips them only when Utils.IsSkipUnusedInputs is set.
            var childrenMsgs = device.Children
                .FindAll(child => child.State != 187)
                .Select(child =>
                        CoreMessageHelper.GetCreateObjectMessage(child.GetIntellectType(device.IsAcsDevice),
                            $"{deviceId}.{child.Address}",
                            deviceId,
                            new Dictionary<string, object>() { { "obj_state", Utils.GetStringState(child.State) }, { "name", getName(child.Type, child.Address.ToString()) }, { "address", child.Address }, { "version", "000" } }
                        )
                )
                .ToList();

            // The device message goes first so its children follow their parent. IsAcsDevice
            // chooses between the two object types.
            var messages = new List<Msg>() { CoreMessageHelper.GetCreateObjectMessage((device.IsAcsDevice ? "SDK_ORION_ACS" : "SDK_ORION_DEVICE"), deviceId, pultId, paramsDic) };
            messages.AddRange(childrenMsgs);

            return messages;
        }

        static List<Msg> GetUpdateDeviceMessages(DeviceListParser.Device device, DeviceBase intellectDevice, Dictionary<OrionTreeBase, List<string>> statesToUpdate)
        {
            var messages = new List<Msg>();
            // Type and version are checked separately, so both system messages can appear
            // together.
            if (intellectDevice.DrarerexParams.GetParamAsInt32("type") != device.Type)
            {
                var updateErrorMsg = new Msg(intellectDevice.CoreType, intellectDevice.CoreId, "SYSTEM_MESSAGE");
                updateErrorMsg.SetParam("param0", "Изменение типа устройства!");
                messages.Add(updateErrorMsg);
            }
            if (intellectDevice.DrarerexParams.GetParamAsInt32("version") != device.Version)
            {
                var updateErrorMsg = new Msg(intellectDevice.CoreType, intellectDevice.CoreId, "SYSTEM_MESSAGE");
                updateErrorMsg.SetParam("param0", "Изменение версии устройства!");
                messages.Add(updateErrorMsg);
            }

            //If type of device changed to ACS or from ACS - recreate it with new type
            if ((device.IsAcsDevice && intellectDevice.CoreType != "SDK_ORION_ACS") || (!device.IsAcsDevice && intellectDevice.CoreType != "SDK_ORION_DEVICE"))
            {
                var updateErrorMsg = new Msg(intellectDevice.CoreType, intellectDevice.CoreId, "SYSTEM_MESSAGE");
                updateErrorMsg.SetParam("param0", "Изменение логического типа устройства!");
                messages.Add(updateErrorMsg);
                // The delete comes before the create for the same CoreId. The early return skips
                // the state and child steps, since the re-creation already carries state and
                // children from the parsed device.
                messages.Add(CoreMessageHelper.GetDeleteObjectMessage(intellectDevice.CoreType, intellectDevice.CoreId));
                messages.AddRange(GetCreationDevices(device, intellectDevice.GetParent<Pult>().CoreId));
                return messages;
            }

            var newStates = device.GetStateList(intellectDevice.IsMultistate);
            var isStatesEqual = intellectDevice.CheckStatesEqual(newStates);

            // Same state handling as for pults: the full update message only when a system message
            // was added, otherwise changed states go to statesToUpdate.
            if (messages.Count > 0)
            {
                var paramsDic = new Dictionary<string, object>()
                {
                        { "type", device.Type },
                        { "version", device.Version }
                };

                if (!isStatesEqual)
                {
                    intellectDevice.AssignStates(newStates);
                    paramsDic.Add("obj_state", string.Join("|", newStates));
                }
                messages.Add(CoreMessageHelper.GetUpdateObjectMessage(intellectDevice.CoreType, intellectDevice.CoreId, paramsDic));
            }
            else if (!isStatesEqual)
            {
                intellectDevice.AssignStates(newStates);
                statesToUpdate[intellectDevice] = newStates;
            }

            // Runs child reconciliation once for each ChildType value. A kind the parsed device
            // lacks therefore has its existing non-virtual children deleted.
            foreach (DeviceListParser.ChildType ct in Enum.GetValues(typeof(DeviceListParser.ChildType)))
            {
                messages.AddRange(CreateChildren(device, intellectDevice, ct, statesToUpdate));
            }
            return messages;
        }

        /// <summary>
        /// Returns delete and create messages for one child kind. State changes of kept children go
        /// to statesToUpdate.
        /// </summary>
        static List<Msg> CreateChildren(DeviceListParser.Device device, DeviceBase intellectDevice, DeviceListParser.ChildType type, Dictionary<OrionTreeBase, List<string>> statesToUpdate)
        {
            var cfgChildren = device.Children.FindAll(c => c.Type == type);//List for we need check state and update it in DRAREREX
            var existedIntellectChildren = intellectDevice.FindAllChildren<DeviceChild>(c => c.OrionType == type, false);

            // Virtual children are never deleted. A non-virtual child is deleted when its address
            // is 0 or when no parsed child of this kind has its address.
            var existedToDelete = existedIntellectChildren
                .FindAll(ec => ec.IsVirtualChild() == false
                                && (ec.Address == 0 || cfgChildren.All(ch => ch.Address != ec.Address)));

            var messages = new List<Msg>(existedToDelete.Select(dc => CoreMessageHelper.GetDeleteObjectMessage(dc.CoreType, dc.CoreId)));

            // A parsed child is created when no existing child shares its address. All is true on
            // an empty list, so with no existing children of this kind every parsed child passes,
            // address 0 included. Example: existing 1 and 2, parsed 2 and 3, gives delete 1,
            // create 3, and keep 2 for the state check.
            var children = cfgChildren
                .FindAll(child => (Utils.IsSkipUnusedInputs ? (child.State != 187) : true) //Skip unused inputs
                                    && existedIntellectChildren.All(ec => child.Address != 0 && ec.Address != child.Address))
                                    .ToList();

            foreach (var child in children)
            {
                // New children get their joined state list and version 000 but no name, unlike
                // those built in GetCreationDevices.
                messages.Add(CoreMessageHelper.GetCreateObjectMessage(child.GetIntellectType(device.IsAcsDevice),
                                                                               $"{intellectDevice.CoreId}.{child.Address}",
                                                                               intellectDevice.CoreId,
                                                                               new Dictionary<string, object>
                                                                               {
                                                                                     { "obj_state", string.Join("|", child.GetStateList(intellectDevice.IsMultistate)) },
                                                                                     { "version", "000" }
                                                                               }));
            }

            // Kept children, virtual ones included, take the state of the parsed child at the same
            // address. Those without a match are left unchanged.
            foreach (var childToUpdateState in existedIntellectChildren.Except(existedToDelete))
            {
                var cfgChild = cfgChildren.FirstOrDefault(c => c.Address == childToUpdateState.Address);
                if (cfgChild != null)
                {
                    var stateList = cfgChild.GetStateList(intellectDevice.IsMultistate);
                    if (!childToUpdateState.CheckStatesEqual(stateList))
                    {
                        childToUpdateState.AssignStates(stateList);
                        statesToUpdate[childToUpdateState] = stateList;
                    }
                }
            }
            return messages;
        }

        /// <summary>
        /// Unlisted kinds fall back to the enum member's name followed by the address.
        /// </summary>
        static string getName(DeviceListParser.ChildType ct, string address)
        {
            switch (ct)
            {
                case DeviceListParser.ChildType.Input:
                    return $"Шлейф #{address}";
                case DeviceListParser.ChildType.Reader:
                    return $"Считыватель #{address}";
                case DeviceListParser.ChildType.Relay:
                    return $"Реле #{address}";
                default:
                    return $"{ct} #{address}";
            }
        }
    }
}
