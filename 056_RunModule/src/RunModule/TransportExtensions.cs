/*
 * Extension methods that exchange packets with an Orion core over a transport and reconcile its
 * answers with the local object tree. GetStates and GetConfiguration both first request the
 * hardware-server configuration and then the device list, check each answer with
 * CheckAnswerAndNotify, and parse the pair with DeviceListParser. GetStates then walks ports,
 * pults, devices and device children, yielding each matching local object with its state strings.
 * GetConfiguration yields create or update messages for ports and pults, with new ports receiving
 * ids from getAllPortsList. ConfigureCoreOrion sends a configuration request built from the local
 * ports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DRAREREX.Misc;
using SharpUtils;
using System.Threading;

namespace RunModule
{
    internal static class TransportExtensions
    {
        /// <summary>
        /// A null answer returns false before CheckAnswerAndNotify is reached, so nothing is
        /// reported for it; the "Ядро сконфигурировано" system message is sent only after the
        /// answer has been accepted.
        /// </summary>
        internal static async Task<bool> ConfigureCoreOrion(this OrionRoot root, Transport transport, CancellationToken token)
        {
            var allPorts = root.FindAllChildren<Port>(p => true, false);
            var core_answer = await transport.WriteCoreAsync(allPorts.CreateConfigurationRequest(), token);
            if (core_answer == null || !CheckAnswerAndNotify(root, core_answer, "конфигурация ядра", null, true)) return false;
            root.SendSysMessage("Ядро сконфигурировано");
            return true;
        }

        /// <summary>
        /// Returns false for a null answer or one whose method name is "fault", and true otherwise.
        /// A failure always produces a notification, while success does so only when
        /// notifyOnSuccess is set. The notification goes through operatorData when
        /// Utils.IsAppendOperatorData is on and operatorData is given; otherwise it goes through
        /// ReactOperatorData.NotifyDefault.
        /// </summary>
        internal static bool CheckAnswerAndNotify(this OrionTreeBase source, OrionPacket answer,
            string cmdAction, ReactOperatorData operatorData, bool notifyOnSuccess = true)
        {
            var notifyString = string.Empty;
            var result = true;
            if (answer == null)
            {
                notifyString = string.Format("Ядро не ответило на запрос: {0}", cmdAction);
                result = false;
            }
            else if (answer.MethodName == "fault")
            {
                // The fault text is read from the "faultString" member of the first packet value.
                notifyString = string.Format("Ошибка выполнения: {0} ({1})", cmdAction,
                        answer.Values[0].Navigate<RPCString>(new object[] { "faultString" }).Value);
                result = false;
            }
            else if (notifyOnSuccess) notifyString = string.Format("Команда выполнена: {0}", cmdAction);

            // On success with notifyOnSuccess false, notifyString stays empty and no notification
            // is sent.
            if (!String.IsNullOrWhiteSpace(notifyString))
            {
                if (Utils.IsAppendOperatorData && operatorData != null)
                {
                    operatorData.NorifyCore(source, notifyString);
                }
                else
                {
                    ReactOperatorData.NotifyDefault(source, notifyString);
                }
            }
            return result;
        }

        /// <summary>
        /// Both requests are sent with the default token, so they cannot be cancelled from here. A
        /// null or rejected answer throws before anything is yielded.
        /// </summary>
        internal static async IAsyncEnumerable<(OrionTreeBase, List<string>)> GetStates(this OrionTreeBase source, bool useLongState, Transport.WriteDelegate writer)
        {
            var config_packet = await writer.Invoke(new OrionPacket("GETCONFIGURATIONHWSERVER", true), default);
            if (config_packet == null) throw new Exception("Configuration result is null");
            if (!source.CheckAnswerAndNotify(config_packet, "запрос конфигурации", null, false))
                throw new Exception("Configuration result is corrupted");

            var get_device_list_packet = await writer.Invoke(new OrionPacket("GetDeviceList", true), default);
            if (get_device_list_packet == null) throw new Exception("Configuration result is null");
            if (!source.CheckAnswerAndNotify(get_device_list_packet, "получение списка устройств", null, false))
                throw new Exception("Devices result is corrupted");

            var answers = DeviceListParser.Parse(config_packet, get_device_list_packet);
            var portsSync = source.getAllPortsList(answers);

            foreach (var port in answers)
            {
                // A parsed port with no local Port of the same address is skipped along with all
                // of its pults and devices.
                var intellectPort = source.FindFirstChild<Port>(p => p.Address == port.Address, false);
                if (intellectPort == null) continue;
                foreach (var pult in port.Pults)
                {
                    // Pults are searched recursively under the port found above, and devices under
                    // their pult, by address and core type.
                    var intellectPult = intellectPort.FindFirstChild<OrionTreeBase>(x => x.Address == pult.Address && x.CoreType == "SDK_ORION_PULT", true);
                    if (intellectPult == null) continue;
                    // With useLongState, the list holds one string for each long state; otherwise
                    // it holds a single string built from State.
                    if (useLongState) yield return (intellectPult, pult.LongStates.Select(x => Utils.GetStringState(x)).ToList());
                    else yield return (intellectPult, new List<string>(1) { Utils.GetStringState(pult.State) });
                    foreach (var device in pult.Devices)
                    {
                        // Whether a device is looked up as an ACS device or a plain device depends
                        // on its IsAcsDevice flag.
                        var intellectDevice = intellectPult.FindFirstChild<OrionTreeBase>(
                              x => x.Address == device.Address
                                && x.CoreType == (device.IsAcsDevice ? "SDK_ORION_ACS" : "SDK_ORION_DEVICE"), true);
                        if (intellectDevice == null) continue;
                        if (useLongState) yield return (intellectDevice, device.LongStates.Select(x => Utils.GetStringState(x)).ToList());
                        else yield return (intellectDevice, new List<string>(1) { Utils.GetStringState(device.State) });
                        foreach (var child in device.Children)
                        {
                            // The child's expected core type also depends on the parent device's
                            // ACS flag.
                            var intellectChild = intellectDevice.FindFirstChild<OrionTreeBase>(
                                x => x.CoreType == GetChildIntellectType(child, device.IsAcsDevice) && x.Address == child.Address, true);
                            if (intellectChild == null) continue;
                            if (useLongState) yield return (intellectChild, child.LongStates.Select(x => Utils.GetStringState(x)).ToList());
                            else yield return (intellectChild, new List<string>(1) { Utils.GetStringState(child.State) });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every message is built before the first yield, so a failed request or lookup ends the
        /// stream before any message reaches the caller.
        /// </summary>
        internal static async IAsyncEnumerable<object> GetConfiguration(this OrionTreeBase source, Transport.WriteDelegate writer)
        {
            var config_packet = await writer.Invoke(new OrionPacket("GETCONFIGURATIONHWSERVER", true), default);
            if (config_packet == null) throw new Exception("Configuration result is null");
            if (!source.CheckAnswerAndNotify(config_packet, "запрос конфигурации", null, false))
                throw new Exception("Configuration result is corrupted");

            var get_device_list_packet = await writer.Invoke(new OrionPacket("GetDeviceList", true), default);
            if (get_device_list_packet == null) throw new Exception("Configuration result is null");
            if (!source.CheckAnswerAndNotify(get_device_list_packet, "получение списка устройств", null, false))
                throw new Exception("Devices result is corrupted");

            var answers = DeviceListParser.Parse(config_packet, get_device_list_packet);
            var portsSync = getAllPortsList(source, answers);

            // Entries whose Item3 is true are ports that are new to the local tree. Each one gets
            // a create message under its newly allocated id, with parameters from the parsed port
            // of the same address. For example, address 3 with id "7.2" is named "COM Порт #3
            // 7.2".
            var messages = portsSync.FindAll(p => p.Item3).Select(portToCreate => CoreMessageHelper.GetCreateObjectMessage(
                    "SDK_ORION_PORT", portToCreate.Item2, source.CoreId, getPortParamsFromSync(answers.First(ap => ap.Address == portToCreate.Item1),
                    string.Format("COM Порт #{0} {1}", portToCreate.Item1, portToCreate.Item2)))).ToList();

            var statesToUpdate = new Dictionary<OrionTreeBase, List<string>>();

            foreach (var port in answers)
            {
                var intellectPort = source.FindFirstChild<Port>(p => p.Address == port.Address, false);
                // A local port that differs from the parsed port is first updated in place and
                // then queued for an update message carrying the parsed parameters.
                if (intellectPort != null && !intellectPort.IsEqualToSync(port))
                {
                    intellectPort.forcedUpdateDrarerexParamsFromSync(port);
                    messages.Add(CoreMessageHelper.GetUpdateObjectMessage(intellectPort.CoreType, intellectPort.CoreId, getPortParamsFromSync(port)));
                }
                // Each parsed pult is paired with the local pult of the same address, or with null
                // when there is no such pult or no local port.
                var portInfo = port.Pults.Select(pult => new TreePultInfo(port, pult, intellectPort?.FindFirstChild<Pult>(existedPult => existedPult.Address == pult.Address, false))).ToList();

                // Existing pults get update messages. New pults get create messages under the
                // port's id from portsSync, which has an entry for every parsed port because
                // getAllPortsList adds the missing ones.
                messages.AddRange(portInfo.SelectMany(info =>
                    info.IntellectPult != null
                        ? TransportModelsExtensions.GetUpdatePultMessages(info.Pult, info.IntellectPult, statesToUpdate)
                        : TransportModelsExtensions.GetCreatePultMessages(info.Pult, portsSync.First(p => p.Item1 == info.Port.Address).Item2)));
            }

            foreach (var msg in messages) yield return msg;
        }

        /// <summary>
        /// Builds tuples of (address, core id, is new). Local ports come first with the flag set to
        /// false. Free ids are "&lt;CoreId&gt;.1" through "&lt;CoreId&gt;.255", minus the ids
        /// already in use, and are taken in ascending order. For example, if CoreId is "7" and the
        /// local ports hold "7.1" and "7.3", two new parsed ports get "7.2" and "7.4". If there are
        /// more new ports than free ids, Dequeue throws InvalidOperationException.
        /// </summary>
        private static List<Tuple<int, string, bool>> getAllPortsList(this OrionTreeBase source, List<DeviceListParser.Port> cfgPorts)
        {
            var allPorts = source.FindAllChildren<Port>(p => true, false)
                .Select(p => new Tuple<int, string, bool>(p.Address, p.CoreId, false)).ToList();
            var freePortIds = new Queue<string>(Enumerable.Range(1, 255)
                .Select(i => string.Format("{0}.{1}", source.CoreId, i))
                .Except(allPorts.Select(p => p.Item2)));

            // FindAll builds its list before anything is added, so each address is checked only
            // against the ports that existed locally.
            allPorts.AddRange(cfgPorts.FindAll(p => allPorts.All(ep => ep.Item1 != p.Address))
                .Select(nep => new Tuple<int, string, bool>(nep.Address, freePortIds.Dequeue(), true)));
            return allPorts;
        }

        private static Dictionary<string, object> getPortParamsFromSync(DeviceListParser.Port sync, string portName = null)
        {
            // The active flag is sent as 1 or 0 rather than as a bool.
            var parameters = new Dictionary<string, object>
            {
                {"address", sync.Address},
                {"baud", sync.Baud},
                {"ctype", sync.Converter},
                {"ptype", sync.Protocol},
                {"priority", sync.Priority},
                {"active", (sync.IsActive ? 1 : 0)},
            };
            // A name is added only when one is passed, which here happens for port creation but
            // not for port updates.
            if (portName != null) parameters.Add("name", portName);
            return parameters;
        }

        /// <summary>
        /// Delegates to the child's own GetIntellectType with the parent device's ACS flag.
        /// </summary>
        internal static string GetChildIntellectType(DeviceListParser.DeviceChild child, bool isAcs)
        {
            return child.GetIntellectType(isAcs);
        }
    }
}
