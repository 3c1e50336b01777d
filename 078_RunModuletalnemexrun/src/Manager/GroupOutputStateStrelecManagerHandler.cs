/*
 * Produces deferred actions that read the states of all group outputs from the device in one call
 * and apply them to the segment's StrelecGroupOutputs objects. Connecting always queues a read. An
 * event batch queues one only when it contains a type listed in the set, or a type "64" event
 * addressed to this node.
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
    internal class GroupOutputStateStrelecManagerHandler : IStrelecManagerHandler
    {
        /// <summary>
        /// Any event whose type is in this set causes every group output to be reread, not just the
        /// affected one.
        /// </summary>
        private static readonly HashSet<string> _events = new HashSet<string>
        {
            "2",
            "2r",
            "9",
            "9r",
            "64",
            "74",
            "74r",
            "78",
            "78r",
            "96",
            "96r",
            "97",
            "97r",
            "98",
            "98r",
            "99",
            "99r",
            "100",
            "100r",
            "101",
            "101r",
            "102",
            "102r",
            "103",
            "103r",
            "104",
            "104r",
            "72",
            "72r",
            "75",
            "75r"
        };

        public List<Action<DeviceManager>> ConnectHandle(StrelecSegment segment)
        {
            return new List<Action<DeviceManager>>
            {
                delegate(DeviceManager deviceManager)
                {
                    readStates(segment, deviceManager);
                }
            };
        }

        public List<Action<DeviceManager>> EventHandle(StrelecSegment segment, List<StrelecEvent> events, DeviceNodeAddress address)
        {
            List<Action<DeviceManager>> actions = new List<Action<DeviceManager>>();

            if (events.Exists(x => x.Type == "64" && x.EventData.AsScheme1.AddressDevice == address.Node) || events.Exists(x => _events.Contains(x.Type)))
            {
                actions.Add(delegate(DeviceManager deviceManager)
                {
                    readStates(segment, deviceManager);
                });
            }

            // With no matching event the list stays empty, so nothing is read for this batch.
            return actions;
        }

        private void readStates(StrelecSegment segment, DeviceManager deviceManager)
        {
            List<List<byte>> stateDataCollection = deviceManager.ReadGroupOutputsStates();

            segment.FindAllChildren<StrelecGroupOutputs>(false).ForEach(delegate (StrelecGroupOutputs x)
            {
                // Address is one-based against the zero-based list: Address 3 uses entry 2.
                // Address 0, or an address past the end of the list, is marked UNKNOWN.
                if (x.Address >= 1 && x.Address <= stateDataCollection.Count)
                {
                    CSharpRunUtils.IntellectTree.ObjectState state = StrelecStatesParser.GetGroupOutputState(stateDataCollection[x.Address - 1]);

                    x.UpdateState(state);
                }
                else
                {
                    x.UpdateState(new CSharpRunUtils.IntellectTree.ObjectState("UNKNOWN"));
                }
            });
        }
    }
}
