/*
 * Receives alarm messages from the Hikvision SDK through one message callback registered in the
 * constructor. Each message goes to a handler chosen by the login user id that raised it.
 * Access-control alarms are read into NET_DVR_ACS_ALARM_INFO and passed to SDK-event handlers.
 * ISAPI alarms carry a JSON payload that is parsed into a concrete event type before it reaches
 * ISAPI-event handlers. Each user id has at most one handler of each kind: subscribing again
 * replaces it, and Unsubscribe drops both.
 */
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.consts;
using HikSDKWrapper;
using Microsoft.Extensions.Logging;
using System.Text.Json;
using System.Collections.Concurrent;
using HikSDKWrapper.isapi.models;
using System.Text;

namespace dralaria.driver.hikvision.acs.module.api;

/// <summary>
/// Handler for receiving events from devices
/// </summary>
internal class HikEventListener : IHikEventListener
{
    private readonly ILogger _logger;

    /// <summary>
    /// User id with handler
    /// </summary>
    private readonly IDictionary<int, Func<NET_DVR_ACS_ALARM_INFO, Task>> _deviceEventsSubscribers;
    /// <summary>
    /// Keyed by the same user id as the SDK-event map. Both maps are concurrent dictionaries
    /// because the SDK callback may read them while other threads subscribe or unsubscribe.
    /// </summary>
    private readonly IDictionary<int, Func<ISAPIAlarmEvent, Task>> _deviceISAPIEventsSubscribers;

    /// <summary>
    /// Kept in a field so the delegate stays reachable for as long as native code holds the
    /// function pointer built from it. If the GC collected the delegate, the SDK would call into
    /// freed code.
    /// </summary>
    private readonly HikSDK.MSGCallBack_V31 _sdkMsgCallback;

    public HikEventListener(ILogger<HikEventListener> logger)
    {
        _logger = logger;
        _deviceEventsSubscribers = new ConcurrentDictionary<int, Func<NET_DVR_ACS_ALARM_INFO, Task>>();
        _deviceISAPIEventsSubscribers = new ConcurrentDictionary<int, Func<ISAPIAlarmEvent, Task>>();

        // Use external callback method
        _sdkMsgCallback = acsMessageCallback;
        // Set callback for events.
        int result = HikSDK.NET_DVR_SetDVRMessageCallBack_V50(0, _sdkMsgCallback, IntPtr.Zero);
        // A failed registration is only logged; the listener is still constructed but receives no
        // messages.
        if (result == -1)
        { // Error handling
            ErrorsEnum err = HikSDK.NET_DVR_GetLastError();
            _logger.LogError(DriverConsts.LogId, "[{0}] NET_DVR_SetDVRMessageCallBack_V50: {error}", nameof(HikEventListener), err);
        }
    }

    public void SubscribeSDKEvents(int userId, Func<NET_DVR_ACS_ALARM_INFO, Task> onEvent)
        => _deviceEventsSubscribers[userId] = onEvent;

    public void SubscribeISAPIEvents(int userId, Func<ISAPIAlarmEvent, Task> onEvent)
        => _deviceISAPIEventsSubscribers[userId] = onEvent;

    public void Unsubscribe(int userId)
    {
        _deviceEventsSubscribers.Remove(userId);
        _deviceISAPIEventsSubscribers.Remove(userId);
    }

    private int acsMessageCallback(SDKAlarmsEnum lCommand, IntPtr pAlarmer, IntPtr pAlarmInfo, uint dwBufLen, IntPtr pUser)
    {
        // Cast the incoming return message to NET_DVR_ALARMER
        NET_DVR_ALARMER strAlarmer = MarshalUtils.GetStructure<NET_DVR_ALARMER>(pAlarmer);

        switch (lCommand)
        {
            case SDKAlarmsEnum.ALARM_ACS:
                // lUserID is the session handle returned by NET_DVR_Login_V40. Alarms from devices
                // with no subscriber are dropped before their payload is unmarshalled.
                if (_deviceEventsSubscribers.TryGetValue(strAlarmer.lUserID, out var onNewEvent))
                {
                    NET_DVR_ACS_ALARM_INFO accessControlInformation = MarshalUtils.GetStructure<NET_DVR_ACS_ALARM_INFO>(pAlarmInfo);
                    onNewEvent(accessControlInformation);
                }
                break;
            case SDKAlarmsEnum.ISAPI_ALARM:
                NET_DVR_ALARM_ISAPI_INFO struISAPIAlarm = MarshalUtils.GetStructure<NET_DVR_ALARM_ISAPI_INFO>(pAlarmInfo);
                // pAlarmData points to dwAlarmDataLen bytes owned by the SDK, so they are copied
                // into managed memory before decoding.
                byte[] byDataBuffer = new byte[struISAPIAlarm.dwAlarmDataLen];
                System.Runtime.InteropServices.Marshal.Copy(struISAPIAlarm.pAlarmData, byDataBuffer, 0, (int)struISAPIAlarm.dwAlarmDataLen);
                string xmlData = Encoding.Default.GetString(byDataBuffer);
                ISAPIAlarmEvent? alarmEvent = parseEvent(xmlData);
                if (alarmEvent == null)
                {
                    _logger.LogError(DriverConsts.LogId, "[{0}] Failed to parse ISAPI event", nameof(HikEventListener));
                    break;
                }

                // Parsing happens before the subscriber lookup, so an unparsable payload is logged
                // even when no one listens for that device.
                if (_deviceISAPIEventsSubscribers.TryGetValue(strAlarmer.lUserID, out var onNewIsapiEvent))
                    onNewIsapiEvent(alarmEvent);
                break;
            default:
                _logger.LogWarning(DriverConsts.LogId, "[{0}] Unsupported message type: {type}", nameof(HikEventListener), lCommand.ToString());
                break;
        }
        // Returns 1 for every message type, including unsupported ones.
        return 1;

        ISAPIAlarmEvent? parseEvent(string xmlData)
        {
            try
            {
                // Deserializes twice: first as the base type, only to read EventType, then the
                // whole payload again as the matching subtype. For example, EventType
                // "AccessControllerEvent" yields an ISAPIAccessControllerEvent. Any other value, a
                // JSON null or malformed JSON (JsonException) yields null, which the caller logs
                // as a parse failure.
                ISAPIAlarmEvent? alarmEvent = JsonSerializer.Deserialize<ISAPIAlarmEvent>(xmlData);
                return alarmEvent?.EventType switch
                {
                    "FaceTemperatureMeasurementEvent" => JsonSerializer.Deserialize<ISAPIFaceTemperatureMeasurementEvent>(xmlData),
                    "AccessControllerEvent" => JsonSerializer.Deserialize<ISAPIAccessControllerEvent>(xmlData),
                    _ => null
                };
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
