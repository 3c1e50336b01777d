/*
 * Builds the port tree from two packets: the configuration packet's first value gives the ports,
 * and each entry of the device packet's ComPortList is matched to a port by number and turned into
 * pults. Entries of DeviceType 0 become pults with their own device lists. Other typed entries
 * become devices, which are gathered under one extra pult at address 0. Each device also collects
 * input, reader and relay children from the arrays named in _childrenTypeToArrayName. The nested
 * Port, Pult, Device and DeviceChild classes hold the parsed values, and their GetStateList
 * methods turn state codes into strings through Utils.GetStringState.
 */
using System.Collections.Generic;
using System.Linq;

namespace RunModule
{
    internal static class DeviceListParser
    {
        /// <summary>
        /// Device type codes the driver treats apart; None marks a device of no known type.
        /// </summary>
        internal static class DeviceType
        {
            internal const int None = 0;
            internal const int PPK_VD = 20;
            internal const int Modul4In = 21;
        }

        /// <summary>
        /// Reads one device entry. A missing or empty LONGSTATE falls back to the single code 250,
        /// and a missing State falls back to the first long state, so an entry with neither gets
        /// State 250 and LongStates [250]. DEVICEADDRESS, DeviceType and DeviceVersion must be
        /// present, or the null-forgiving reads throw.
        /// </summary>
        private static Device getDeviceFromStruct(RPCStruct deviceStruct)
        {
            List<int>? longStates = null;
            var stateArray = deviceStruct.Navigate<RPCArray>("LONGSTATE");
            if (stateArray != null)
            {
                longStates = [.. stateArray.Values.Select(v => v.Navigate<RPCInt>("VALUE")!.Value)];
            }
            if (longStates == null || longStates.Count == 0)
            {
                longStates = [250];
            }

            var tmpState = deviceStruct.Navigate<RPCInt>("State");
            int state = tmpState == null ? longStates.First() : tmpState.Value;

            var address = deviceStruct.Navigate<RPCInt>("DEVICEADDRESS")!.Value;

            // Children are gathered in the order of _childrenTypeToArrayName: inputs, then
            // readers, then relays. A missing array adds nothing. The query is lazy and only runs
            // when the Device constructor copies it into a list, so a child that lacks Address,
            // State or LONGSTATE throws at that point.
            var deviceChildren = _childrenTypeToArrayName.SelectMany(chType =>
            {
                var array = deviceStruct.Navigate<RPCArray>(chType.Value);
                if (array != null)
                {
                    return array.Values.Select(child => new DeviceChild(
                        chType.Key,
                        child.Navigate<RPCInt>("Address")!.Value,
                        child.Navigate<RPCInt>("State")!.Value,
                        [.. child.Navigate<RPCArray>("LONGSTATE")!.Values.Select(v => v.Navigate<RPCInt>("VALUE")!.Value)]
                    ));
                }
                return new List<DeviceChild>();
            });

            var deviceType = deviceStruct.Navigate<RPCInt>("DeviceType")!.Value;

            return new Device(
                address,
                deviceType,
                deviceStruct.Navigate<RPCInt>("DeviceVersion")!.Value,
                state,
                longStates,
                deviceChildren);
        }

        /// <summary>
        /// Returns null when the entry has no DEVICELIST, and the caller then drops it. Unlike a
        /// device, a missing State becomes 0 here, and LONGSTATE gets no default. The nested
        /// devices are parsed when the Pult constructor copies the lazy Select.
        /// </summary>
        private static Pult? getPultFromStruct(RPCStruct pultStruct)
        {
            var deviceListArray = pultStruct.Navigate<RPCArray>("DEVICELIST");
            if (deviceListArray == null)
            {
                return null;
            }
            var tmpState = pultStruct.Navigate<RPCInt>("State");
            return new Pult(
                pultStruct.Navigate<RPCInt>("DEVICEADDRESS")!.Value,
                pultStruct.Navigate<RPCInt>("DeviceType")!.Value,
                pultStruct.Navigate<RPCInt>("DeviceVersion")!.Value,
                tmpState != null ? tmpState.Value : 0,
                [.. pultStruct.Navigate<RPCArray>("LONGSTATE")!.Values.Select(v => v.Navigate<RPCInt>("VALUE")!.Value)],
                deviceListArray.Values.Select(dev => getDeviceFromStruct((dev as RPCStruct)!)));
        }

        /// <summary>
        /// Splits one COM port entry: DeviceType 0 entries become pults, entries of any other type
        /// become standalone devices, and entries without a DeviceType are skipped.
        /// </summary>
        private static List<Pult> getPultsFromStruct(RPCStruct portStruct)
        {
            var pults = new List<Pult>();
            var devices = new List<Device>();
            foreach (var pultStruct in portStruct.Navigate<RPCArray>("DEVICELIST")!.Values.Cast<RPCStruct>())
            {
                var type = pultStruct.Navigate<RPCInt>("DeviceType");
                if (type != null)
                {
                    if (type.Value == 0)
                    {
                        var pult = getPultFromStruct(pultStruct);
                        if (pult != null)
                        {
                            pults.Add(pult);
                        }
                    }
                    else
                    {
                        var dev = getDeviceFromStruct(pultStruct);
                        if (dev != null)
                        {
                            devices.Add(dev);
                        }
                    }
                }
            }

            //Добавим туда устройства, если они есть
            if (devices.Count > 0)
            {
                // The loose devices share one virtual pult that is appended after the real ones.
                // If there are no loose devices, no virtual pult is added.
                pults.Add(new Pult(
                    0, // Для виртуального пульта адрес 0
                    0, // Для виртуального пульта тип 0
                    255, // Для виртуального пульта версия 255
                    251, // Для виртуального пульта состояние 251
                    [251],
                    devices));
            }

            return pults;
        }

        /// <summary>
        /// Ports come only from the configuration packet. If the device packet's first value is
        /// null, or its ComPortList is missing or empty, the ports are returned with no pults.
        /// </summary>
        internal static List<Port> Parse(OrionPacket cfg, OrionPacket devices)
        {
            var ports = cfg.Values[0]
                .Navigate<RPCArray>("RESULTDATA", "PORTS")!
                .Values
                .Select(p => new Port(
                    p.Navigate<RPCString>("LOOPSTATE")!.Value == "ACTIVE",
                    p.Navigate<RPCInt>("NUMBERPORT")!.Value,
                    p.Navigate<RPCInt>("TYPEPROTOCOL")!.Value,
                    p.Navigate<RPCInt>("PORTPRIORITY")!.Value,
                    p.Navigate<RPCInt>("TYPECONVERTER")!.Value,
                    p.Navigate<RPCInt>("PORTBAUD")!.Value))
                .ToList();
            var devicesStruct = devices.Values[0];
            if (devicesStruct == null)
            {
                return ports;
            }
            var comPortArray = devices.Values[0].Navigate<RPCArray>("ComPortList");
            if (comPortArray == null || comPortArray.Values.Count == 0)
            {
                return ports;
            }
            var comPortArrays = devices.Values[0].Navigate<RPCArray>("ComPortList");
            if (comPortArrays != null)
            {
                foreach (var deviceStruct in comPortArrays.Values.Cast<RPCStruct>())
                {
                    var portNumber = deviceStruct.Navigate<RPCInt>("COMPORT")!;
                    // COMPORT is matched against NUMBERPORT. An entry with no matching port is
                    // ignored, and when port numbers are duplicated the first port wins. Several
                    // entries for one port all append to the same Pults list.
                    var port = ports.FirstOrDefault(p => p.Address == portNumber.Value);
                    if (port != null)
                    {
                        port.Pults.AddRange(getPultsFromStruct(deviceStruct));
                    }
                }
            }
            return ports;
        }

        internal enum ChildType
        {
            Input = 3,
            Reader = 8,
            Relay = 9
        }

        /// <summary>
        /// This is a list of pairs rather than a dictionary, so its order fixes the order of each
        /// device's children.
        /// </summary>
        private static List<KeyValuePair<ChildType, string>> _childrenTypeToArrayName = new List<KeyValuePair<ChildType, string>>
        {
          {new KeyValuePair<ChildType, string>(ChildType.Input, "ShleifList")},
          {new KeyValuePair<ChildType, string>(ChildType.Reader, "ReaderList")},
          {new KeyValuePair<ChildType, string>(ChildType.Relay, "RelayList")}
        };

        /// <summary>
        /// Every ChildType value has an entry here. Item1 is the name used for ACS devices, and
        /// Item2 is the name used otherwise.
        /// </summary>
        private static Dictionary<ChildType, (string, string)> _childrenType = new()
        {
            { ChildType.Input,  ("SDK_ORION_ACS_INPUT","SDK_ORION_INPUT") },
            { ChildType.Reader, ("SDK_ORION_ACS_READER", "SDK_ORION_READER") },
            { ChildType.Relay,  ("SDK_ORION_ACS_RELAY","SDK_ORION_RELAY") },
        };

        internal class DeviceChild
        {
            internal ChildType Type { get; private set; }

            internal int Address { get; private set; }

            internal int State { get; private set; }

            internal List<int> LongStates { get; private set; }

            /// <summary>
            /// Picks Item1 when isAcs is true and Item2 otherwise, so a Reader with isAcs false
            /// gives SDK_ORION_READER.
            /// </summary>
            internal string GetIntellectType(bool isAcs)
            {
                return isAcs ? _childrenType[Type].Item1 : _childrenType[Type].Item2;
            }

            internal DeviceChild(ChildType type, int address, int state, List<int> longStates)
            {
                Type = type;
                Address = address;
                State = state;
                LongStates = longStates;
            }


            /// <summary>
            /// Without multistate, only State is reported, as a one-element list. With multistate,
            /// there is one string per long state, in stored order.
            /// </summary>
            internal List<string> GetStateList(bool isMultistate)
            {
                if (!isMultistate)
                {
                    return [Utils.GetStringState(State)];
                }
                return [.. LongStates.Select(s => Utils.GetStringState(s))];
            }
        }

        internal class Pult
        {
            internal int Address { get; private set; }

            internal int Type { get; private set; }

            internal int Version { get; private set; }

            internal int State { get; private set; }

            internal List<int> LongStates { get; private set; }

            /// <summary>
            /// Uses the same rule as DeviceChild.GetStateList: either the single State or every
            /// long state.
            /// </summary>
            internal List<string> GetStateList(bool isMultistate)
            {
                if (!isMultistate)
                {
                    return [Utils.GetStringState(State)];
                }
                return [.. LongStates.Select(s => Utils.GetStringState(s))];
            }

            internal List<Device> Devices { get; private set; }

            internal Pult(int address, int type, int version, int state, List<int> longStates, IEnumerable<Device> devices)
            {
                Address = address;
                Type = type;
                Version = version;
                State = state;
                LongStates = longStates;
                // Copying the sequence here runs the deferred device parsing from
                // getPultFromStruct.
                Devices = new List<Device>(devices);
            }
        }

        internal class Device
        {
            internal int Address { get; private set; }

            internal int Type { get; private set; }

            internal int Version { get; private set; }

            internal int State { get; private set; }

            internal bool IsAcsDevice => Type == 4 || Type == 16;

            internal List<int> LongStates { get; private set; }

            internal List<string> GetStateList(bool isMultistate)
            {
                if (!isMultistate)
                {
                    return [Utils.GetStringState(State)];
                }
                return [.. LongStates.Select(s => Utils.GetStringState(s))];
            }

            internal List<DeviceChild> Children { get; private set; }

            internal Device(int address, int type, int version, int state, List<int> longStates, IEnumerable<DeviceChild> children)
            {
                Address = address;
                Type = type;
                Version = version;
                State = state;
                LongStates = longStates;
                // Copying here runs the deferred child query built in getDeviceFromStruct.
                Children = new List<DeviceChild>(children);
            }
        }

        internal class Port
        {
            internal int Address { get; private set; }

            internal int Protocol { get; private set; }

            internal int Priority { get; private set; }

            internal int Converter { get; private set; }

            internal int Baud { get; private set; }

            internal bool IsActive { get; private set; }

            /// <summary>
            /// Starts empty, and Parse fills it from the device packet.
            /// </summary>
            internal List<Pult> Pults { get; private set; }

            internal Port(bool isActive, int address, int protocol, int priority, int converter, int baud)
            {
                IsActive = isActive;
                Address = address;
                Protocol = protocol;
                Priority = priority;
                Converter = converter;
                Baud = baud;
                Pults = new List<Pult>();
            }
        }
    }
}
