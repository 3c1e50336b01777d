/*
 * Contract for handlers that react when a segment connects, or to events from a device node
 * address. Each returns a list of actions to run later against a DeviceManager.
 */
using RunModule.talnemex_run.Communication;
using RunModule.talnemex_run.Devices;
using RunModule.talnemex_run.Event;
using DeviceNodeAddress = RunModule.talnemex_run.Communication.Device.DeviceAddress.DeviceNodeAddress;

namespace RunModule.talnemex_run.Manager
{
    internal interface IStrelecManagerHandler
    {
        List<Action<DeviceManager>> ConnectHandle(StrelecSegment segment);
        List<Action<DeviceManager>> EventHandle
            (StrelecSegment segment, List<StrelecEvent> events, DeviceNodeAddress address);
    }
}
