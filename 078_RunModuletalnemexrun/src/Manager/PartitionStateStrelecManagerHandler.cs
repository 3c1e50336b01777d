/*
 * Produces deferred actions that read partition states from the device, apply them to the
 * segment's StrelecPartition objects, and then call UpdateAllGroupPartitions. Connecting reads
 * every partition in one call and maps the results by address. An event batch instead collects the
 * distinct partition addresses named by events whose type is in the set, and reads only those,
 * sixteen per request. When the device returns a nonzero code, every partition in that request is
 * marked UNKNOWN.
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
    internal class PartitionStateStrelecManagerHandler : IStrelecManagerHandler
    {
        /// <summary>
        /// Only event types in this set contribute their partition address to the targeted read.
        /// Other events are ignored by this handler.
        /// </summary>
        private static readonly HashSet<string> _events = new HashSet<string>
        {
            "0",
            "0r",
            "1",
            "1r",
            "2",
            "2r",
            "3",
            "3r",
            "4",
            "4r",
            "8",
            "8r",
            "9",
            "9r",
            "10",
            "10r",
            "11",
            "11r",
            "12",
            "12r",
            "14",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "30r",
            "31",
            "40",
            "41",
            "42",
            "43",
            "44",
            "45",
            "46",
            "47",
            "48",
            "88",
            "89",
            "90",
            "91",
            "98",
            "99",
            "100",
            "101",
            "101r",
            "103",
            "103r",
            "104"
        };

        public List<Action<DeviceManager>> ConnectHandle(StrelecSegment segment)
        {
            return new List<Action<DeviceManager>>
            {
                delegate(DeviceManager deviceManager)
                {
                    List<List<byte>> stateDataCollection = deviceManager.ReadPartitionsStates();

                    segment.FindAllChildren<StrelecPartition>(false).ForEach(delegate(StrelecPartition x)
                    {
                        // Address is one-based against the zero-based result list: Address 1 uses
                        // entry 0. Address 0, or one beyond the length of the list, becomes
                        // UNKNOWN.
                        if (x.Address >= 1 && x.Address <= stateDataCollection.Count)
                        {
                            CSharpRunUtils.IntellectTree.ObjectState state =
                                StrelecStatesParser.GetPartitionState(stateDataCollection[x.Address - 1]);

                            x.UpdateState(state);
                        }
                        else
                        {
                            x.UpdateState(new CSharpRunUtils.IntellectTree.ObjectState("UNKNOWN"));
                        }
                    });

                    // Runs only after every partition has received its new state in this pass.
                    segment.UpdateAllGroupPartitions();
                }
            };
        }

        public List<Action<DeviceManager>> EventHandle(StrelecSegment segment, List<StrelecEvent> events, DeviceNodeAddress address)
        {
            List<Action<DeviceManager>> actions = new List<Action<DeviceManager>>();
            List<short> addressCollection = new List<short>();

            foreach (StrelecEvent ev in events)
            {
                if (_events.Contains(ev.Type))
                {
                    // The address is taken from whichever scheme the event uses. Events in the set
                    // with any other scheme add nothing.
                    switch (ev.EventData.Scheme)
                    {
                        case StrelecEventData.Schemes.Scheme1:
                            addressCollection.Add(ev.EventData.AsScheme1.AddressPartition);
                            break;
                        case StrelecEventData.Schemes.Scheme2:
                            addressCollection.Add(ev.EventData.AsScheme2.AddressPartition);
                            break;
                        case StrelecEventData.Schemes.Scheme3:
                            addressCollection.Add(ev.EventData.AsScheme3.AddressPartition);
                            break;
                    }
                }
            }

            addressCollection = addressCollection.Distinct().ToList();

            // The action is added even when no address was collected. In that case the loop does
            // nothing and only UpdateAllGroupPartitions runs.
            actions.Add(delegate(DeviceManager deviceManager)
            {
                // Each request holds at most sixteen addresses, so 20 collected addresses give
                // requests of 16 and 4.
                for (int i = 0; i < addressCollection.Count; i += 16)
                {
                    List<short> partAddressCollection = addressCollection.Skip(i).Take(16).ToList();

                    int returnCode;
                    List<List<byte>> dataStateCollection = deviceManager.GetPartitionsStates(partAddressCollection, out returnCode);

                    // A nonzero return code discards this request's data and marks only its
                    // partitions UNKNOWN. Other requests are unaffected.
                    if (returnCode == 0)
                    {
                        for (int j = 0; j < partAddressCollection.Count; j++)
                        {
                            segment.FindAllChildren<StrelecPartition>(delegate(StrelecPartition x)
                            {
                                // Event addresses are zero-based while StrelecPartition.Address is
                                // one-based, so event address 4 updates the partition with Address
                                // 5. The j-th result belongs to the j-th address of the request.
                                return x.Address == partAddressCollection[j] + 1;
                            }, false).ForEach(delegate(StrelecPartition x)
                            {
                                x.UpdateState(StrelecStatesParser.GetPartitionState(dataStateCollection[j]));
                            });
                        }
                    }
                    else
                    {
                        for (int j = 0; j < partAddressCollection.Count; j++)
                        {
                            segment.FindAllChildren<StrelecPartition>(delegate(StrelecPartition x)
                            {
                                return x.Address == partAddressCollection[j] + 1;
                            }, false).ForEach(delegate(StrelecPartition x)
                            {
                                x.UpdateState(new CSharpRunUtils.IntellectTree.ObjectState("UNKNOWN"));
                            });
                        }
                    }
                }

                segment.UpdateAllGroupPartitions();
            });

            return actions;
        }
    }
}
