/*
 * Converts raw controller records into API event and state models. Event records become ApiEvent
 * objects whose card bytes are read as a big-endian number and whose event code is written as hex.
 * Records with a nonzero device state become ApiState entries. Hardware items become named counter
 * values, and lists of device ids become link-status states.
 */
using dralaria.driver.elsys.module.api.api_models;
using dralaria.driver.elsys.module.api.models;

using System.Buffers.Binary;
using System.Text.Json;

using ApiEvent = dralaria.driver.elsys.module.api.api_models.ApiEvent;
using ApiState = dralaria.driver.elsys.module.api.api_models.ApiState;
namespace dralaria.driver.elsys.module.api.extensions;


internal static class EventExtension
{
    internal static ApiEvent[] CreateEvents(this List<Event> events)
    {
        List<ApiEvent> apiEvents = [];
        apiEvents.AddRange(events.Select(x => new ApiEvent
        {
            Card = getCard(x.CardNo),
            DateTime = x.DateTime,
            DevType = x.DevType,
            EventId = GetEvent(x.EventCode, x.DevType),
            SdkId = x.ID
        }));
        return apiEvents.ToArray();
    }

    /// <summary>
    /// Left-pads the bytes with zeros to eight and reads them as a big-endian signed 64-bit number
    /// in decimal. For example, {0x01, 0x02} gives "258", and an empty array gives "0".
    /// </summary>
    private static string getCard(byte[] bytes)
    {
        var buff = new List<byte>();
        buff.AddRange(Enumerable.Repeat((byte)0, 8 - bytes.Length));
        buff.AddRange(bytes);
        return BinaryPrimitives.ReadInt64BigEndian(buff.ToArray()).ToString();
    }

    private static string GetEvent(int EventId, DevTypes devTypes)
    {
        // The name depends only on the code, written as at least two uppercase hex digits. For
        // example, 10 gives "EVENT0A".
        return $"EVENT{EventId:X2}";
    }


    /// <summary>
    /// Records with device state 0 produce no state entry. For example, state 255 gives "STATEFF".
    /// </summary>
    internal static ApiState[] CreateStates(this List<Event> events)
    {
        List<ApiState> apiEvents = [];
        apiEvents.AddRange(events.Where(x => x.DevState != 0).Select(x => new ApiState
        {
            SdkId = x.ID,
            StateId = $"STATE{x.DevState:X2}"
        }));
        return apiEvents.ToArray();
    }

    internal static ApiState[] CreateStates(this List<DevItem> events)
    {
        List<ApiState> apiEvents = [];
        apiEvents.AddRange(events.Where(x => x.DevState != 0).Select(x => new ApiState
        {
            SdkId = x.ID,
            StateId = $"STATE{x.DevState:X2}"
        }));
        return apiEvents.ToArray();
    }

    internal static ApiHWEvent[] CreateEvents(this List<HWDevItem> events)
    {
        List<ApiHWEvent> apiEvents = [];
        apiEvents.AddRange(events.Select(x => new ApiHWEvent
        {
            SdkId = x.ID,
            DevType = x.DevType,
            Values =
            [
                new HWValue("card_count",x.CardCount),
                new HWValue("card_tm_count", x.CardTmCount),

                new HWValue("tz_item_count",x.TZItemCount),
                new HWValue("al_item_count",x.ALItemCount)
            ]
        }));
        return apiEvents.ToArray();
    }

    /// <summary>
    /// States come out in a fixed order: connected devices, disconnected devices, connected
    /// networks, then disconnected networks. An id present in two lists yields two entries.
    /// </summary>
    internal static ApiState[] CreateStates(this IEnumerable<int> connectedDevice,
        IEnumerable<int> disConnectedDevice, IEnumerable<int> connectedMbNet, IEnumerable<int> disConnectedMbNet)
    {
        List<ApiState> apiStates = [];
        apiStates.AddRange(connectedDevice.Select(x => new ApiState(x, "LINK_OK")));
        apiStates.AddRange(disConnectedDevice.Select(x => new ApiState(x, "LINK_LOST")));
        apiStates.AddRange(connectedMbNet.Select(x => new ApiState(x, "LINK_OK")));
        apiStates.AddRange(disConnectedMbNet.Select(x => new ApiState(x, "LINK_LOST")));
        return apiStates.ToArray();
    }
}
