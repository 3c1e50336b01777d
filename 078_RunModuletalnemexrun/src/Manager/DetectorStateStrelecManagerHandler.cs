/*
 * Turns a connection or a batch of events into deferred actions that read detector states from the
 * device and apply them to the segment's objects that carry a logical address. On connect, every
 * distinct logical address in the segment is queued. For events, either all addresses are queued
 * or only those the events name, and some event types first strip listed states from detectors
 * linked to the event's partition. The returned actions run later with a DeviceManager, and each
 * one reads states in batches of eight addresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RunModule.talnemex_run.Communication;
using RunModule.talnemex_run.Communication.Device.DeviceAddress;
using RunModule.talnemex_run.Devices;
using RunModule.talnemex_run.Event;

namespace RunModule.talnemex_run.Manager
{
    internal class DetectorStateStrelecManagerHandler : IStrelecManagerHandler
    {
        public List<Action<DeviceManager>> ConnectHandle(StrelecSegment segment)
        {
            List<Action<DeviceManager>> actions = new List<Action<DeviceManager>>();
            // The address list is built now and captured by the action, so objects added to the
            // segment after this call are not read when the action runs.
            List<ushort> addressCollection = segment.FindAllChildren<StrelecObjectWithLAddress>(true).Select(x => x.LAddress).Distinct().ToList();

            actions.Add(delegate(DeviceManager deviceManager)
            {
                readDevicesStates(segment, deviceManager, addressCollection);
            });

            return actions;
        }

        public List<Action<DeviceManager>> EventHandle(StrelecSegment segment, List<StrelecEvent> events, DeviceNodeAddress address)
        {
            List<Action<DeviceManager>> actions = new List<Action<DeviceManager>>();
            List<ushort> addressCollection = null;

            // A type "64" event whose scheme-1 device address equals this node causes every
            // detector to be reread. Because of the &&, AsScheme1 is only accessed on type "64"
            // events.
            if (events.Exists(x => x.Type == "64" && x.EventData.AsScheme1.AddressDevice == address.Node))
            {
                // Duplicates are removed after the branch, so both paths share the same
                // de-duplication.
                addressCollection = segment.FindAllChildren<StrelecObjectWithLAddress>(true).Select(x => x.LAddress).ToList();
            }
            else
            {
                addressCollection = new List<ushort>();

                foreach (StrelecEvent ev in events)
                {
                    switch (ev.Type)
                    {
                        // These removals change object state at once while EventHandle runs, not
                        // inside the returned action. The event's partition address is shifted up
                        // by one to match StrelecPartition.Address, so partition 0 in the event
                        // targets the partition with Address 1.
                        case "2":
                        case "2r":
                          removeStatesFromDevices(segment, ev.EventData.AsScheme2.AddressPartition + 1, "DV", "OP", "RP", "FIRE", "DISREPAIR", "SUBSTITUTION", "NOLINK");
                          break;
                        case "0":
                        case "0r":
                        case "1":
                        case "1r":
                        case "3":
                        case "3r":
                        case "4":
                          removeStatesFromDevices(segment, ev.EventData.AsScheme2.AddressPartition + 1, "VIOLATION");
                          break;
                    }

                    // Only scheme-1 and scheme-3 events with a logical detector address add to the
                    // read list. Other schemes and address types add nothing here.
                    switch (ev.EventData.Scheme)
                    {
                        case StrelecEventData.Schemes.Scheme1:
                            if (ev.EventData.AsScheme1.AddressDetector.AddressType == StrelecEventAbstractAddress.AddressTypes.Logical)
                            {
                                addressCollection.Add(ev.EventData.AsScheme1.AddressDetector.AsLogicalAddress.Address);
                            }

                            break;
                        case StrelecEventData.Schemes.Scheme3:
                            if (ev.EventData.AsScheme3.AddressDetector.AddressType == StrelecEventAbstractAddress.AddressTypes.Logical)
                            {
                                addressCollection.Add(ev.EventData.AsScheme3.AddressDetector.AsLogicalAddress.Address);
                            }

                            break;
                    }
                }
            }

            addressCollection = addressCollection.Distinct().ToList();

            actions.Add(delegate(DeviceManager deviceManager)
            {
                readDevicesStates(segment, deviceManager, addressCollection);
            });

            return actions;
        }

        /// <summary>
        /// Reads in chunks of eight: 19 addresses give calls for 8, 8 and 3. The j-th returned
        /// entry is parsed for the j-th address of its chunk, and every object with that address
        /// gets the same parsed state.
        /// </summary>
        private void readDevicesStates(StrelecSegment segment, DeviceManager deviceManager, List<ushort> addressCollection)
        {
            if (addressCollection.Count > 0)
            {
                for (int i = 0; i < addressCollection.Count; i += 8)
                {
                    List<ushort> partAddressList = addressCollection.Skip(i).Take(8).ToList();
                    List<List<byte>> statesDataCollection = deviceManager.ReadDevicesStates(partAddressList);

                    for (int j = 0; j < partAddressList.Count; j++)
                    {
                        segment.FindAllChildren((StrelecObjectWithLAddress x) => x.LAddress == partAddressList[j], true)
                            .ForEach(x => x.UpdateState(StrelecStatesParser.GetDeviceState(statesDataCollection[j])));
                    }
                }
            }
        }

        /// <summary>
        /// Collects the detectors named by the links of every partition with the given address,
        /// matching each link's first item to CoreType and its second to CoreId. A link with no
        /// matching object is skipped, and a detector linked twice is processed twice.
        /// </summary>
        private void removeStatesFromDevices(StrelecSegment segment, int addressPartition, params string[] states)
        {
            List<StrelecObjectWithLAddress> detectors = new List<StrelecObjectWithLAddress>();

            foreach (StrelecPartition partition in
                segment.FindAllChildren<StrelecPartition>(delegate(StrelecPartition x) { return x.Address == addressPartition; }, false))
            {
                foreach (Tuple<string, string> link in partition.Links)
                {
                    StrelecObjectWithLAddress det =
                        segment.FindFirstChild<StrelecObjectWithLAddress>(
                            delegate(StrelecObjectWithLAddress o) { return o.CoreType == link.Item1 && o.CoreId == link.Item2; }, true);

                    if (det is object)
                    {
                        detectors.Add(det);
                    }
                }
            }

            foreach (StrelecObjectWithLAddress det in detectors)
            {
                CSharpRunUtils.IntellectTree.ObjectState state = det.GetState();

                state.Remove(states);

                // An object left with no states after the removal is set to NORMAL instead of
                // being given an empty state.
                if (state.Count == 0)
                {
                    state.Add("NORMAL");
                }

                det.UpdateState(state);
            }
        }
    }
}
