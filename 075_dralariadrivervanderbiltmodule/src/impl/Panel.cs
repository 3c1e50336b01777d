/*
 * Runs the receiver side of one alarm panel link over a TCP client. The panel opens the
 * conversation, and the code answers its connection-establish or reconnect message, then
 * acknowledges its polls, events and key updates while sending XML commands and reading their
 * chunked replies. Every message is checked against a session id, an account code, a receiver id
 * and a pair of sequence numbers held in _panelData, which is saved to a temp file after each
 * change, as is the key in _encryptionData. A background loop started by StartCommunication
 * connects, watches polls and refreshes alert, area and zone status, and the public action methods
 * share its SemaphoreSlim, so only one of them uses the stream at a time. Panel event ids are
 * mapped to area, zone or panel events, and status changes become states, all written to the data
 * bus of _root.
 */
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;
using dralaria.driver.vanderbilt.module.impl.items;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.driver.vanderbilt.module.impl.Message;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using ArgumentException = System.ArgumentException;

namespace dralaria.driver.vanderbilt.module.impl;

/// <summary>
/// Holds one panel's connection state and the lookup tables for its events. Instances get an
/// already accepted TcpClient, and callers start the background loop with StartCommunication, whose
/// handshake fills the _panelData that every command method relies on.
/// </summary>
public class Panel
{
    /// <summary>
    /// Base for the plain id-and-name records that ReadConfiguration returns; VanderbiltId is the
    /// panel's own numeric area or zone id.
    /// </summary>
    public class BaseVanderbiltObject
    {
        internal int VanderbiltId { get; set; }
        internal string VanderbiltName { get; set; }
    }

    /// <summary>
    /// Zone record with no members of its own; ReadConfiguration fills its id and name from a
    /// GetZoneStatus reply.
    /// </summary>
    public class VanderbiltZone : BaseVanderbiltObject
    {
    }

    /// <summary>
    /// Area record whose zone list is created in the constructor, so ReadConfiguration can add
    /// zones right after creating the area without a null check.
    /// </summary>
    public class VanderbiltArea : BaseVanderbiltObject
    {
        internal VanderbiltArea()
        {
            VanderbiltZones = new List<VanderbiltZone>();
        }

        internal List<VanderbiltZone> VanderbiltZones { get; private set; }
    }

    /// <summary>
    /// Record for a whole panel: address, use flag, credentials and areas keyed by the panel's area
    /// id. The dictionary is created up front, so it starts empty rather than null.
    /// </summary>
    public class VanderbiltPanel : BaseVanderbiltObject
    {
        internal string IP;
        internal bool Use;
        internal string PanelUsername;
        internal string PanelPassword;
        internal Dictionary<int, VanderbiltArea> VanderbiltAreas;

        internal VanderbiltPanel()
        {
            VanderbiltAreas = new Dictionary<int, VanderbiltArea>();
        }
    }

    /// <summary>
    /// Root node whose DataBus receives every state list and event this class produces, through
    /// sendStates and sendEvent.
    /// </summary>
    private readonly RootNode<VApi> _root;
    /// <summary>
    /// Unit tree for this panel. Its AreaItem children, and their ZoneItem children, are searched
    /// by VanderbiltId whenever an event or status reply names an area or zone, and panel-level
    /// states and events are attached to the unit itself.
    /// </summary>
    private readonly IUnit _panelUnit;
    /// <summary>
    /// Creates the IState and IEvent objects in resolveStates and createEvent.
    /// </summary>
    private readonly IFactory _factory;
    private readonly ILogger _logger;
    /// <summary>
    /// May be null; every direct lookup through it in this class is null-conditional and falls back
    /// to an empty string or to OK.
    /// </summary>
    private readonly Microsoft.Extensions.Localization.IStringLocalizer _localizer;

    /// <summary>
    /// Panel address from the _ip setting. Besides logging, it is put into both temp-file names, so
    /// two Panel instances with the same address share their saved session and key data.
    /// </summary>
    private readonly string _ip;
    /// <summary>
    /// Seconds between status refreshes in the loop; the constructor replaces zero or negative
    /// settings with 5.
    /// </summary>
    private readonly int _updateStateInterval;

    /// <summary>
    /// Both credentials are sent with every command built in executeDataMessage, and
    /// ReadConfiguration refuses to run when either one is empty.
    /// </summary>
    public readonly string
        _panelUsername; // Using for Area/Zone and panel control, availability of reading the configuration from the panel.

    public readonly
        string
        _panelPassword; // Using for Area/Zone and panel control, availability of reading the configuration from the panel.

    /// <summary>
    /// Connection given to the constructor. closeClientAndUpdateState closes it and sets it to
    /// null, and nothing in this class assigns a new one, so after a close the loop only reports
    /// LINK_LOST.
    /// </summary>
    private TcpClient _tcpClient;
    /// <summary>
    /// Current link state. It starts at the enum's default value, and updateState is the only place
    /// that changes it and announces the change.
    /// </summary>
    private LinkState _linkState;
    /// <summary>
    /// Alert list from the latest successful GetAlertStatus reply. It is null until then, and
    /// sendStateToIntellect derives the panel's ALERTS_* states from it.
    /// </summary>
    private List<GetAlertStatusReply.AlertStatus> _alertStatuses;
    /// <summary>
    /// Network stream of _tcpClient, taken in connect. Every read and write goes through it, and it
    /// is set to null together with the client.
    /// </summary>
    private NetworkStream _stream;
    /// <summary>
    /// Engineer mode from the latest GetPanelSummary reply. It is null until the first reply, and
    /// the values 1 and 2 add the ENGINEER panel state.
    /// </summary>
    private int? _engineerMode;

    /// <summary>
    /// Holds the session id, both sequence numbers, the account code and the receiver id. It is
    /// reloaded from the temp file at start and rewritten after every sequence change, so a restart
    /// can still accept a reconnect.
    /// </summary>
    private PanelData _panelData; // Not null when communication was established.
    /// <summary>
    /// Reloaded from its own temp file at start. It is cleared when the panel connects with the
    /// fixed id that is parsed without a key, and replaced only after a key update is confirmed by
    /// a message decrypted with the new key.
    /// </summary>
    private EncryptionData _encryptionData; // Not null when panel received and parsed UpdateEncryptionKey message.

    /// <summary>
    /// Data1_4 bytes of the last panel message this code accepted and acknowledged; a later message
    /// carrying the same bytes is treated as a repeat and not acted on again.
    /// </summary>
    private byte[] _prevRndData;

    /// <summary>
    /// Supplies the session id handed to the panel in every connection-establish acknowledgement.
    /// </summary>
    private readonly SessionIdGenerator _sessionIdGenerator;

    /// <summary>
    /// Last value returned by generateNewRandomUint, kept so two draws in a row never return the
    /// same number.
    /// </summary>
    private uint _prevDataRndData;

    private bool _forceUpdateAlerts;

    /// <summary>
    /// Time of the last acknowledged poll. checkState drops the link when it is 40 seconds old, and
    /// the loop resets it on connect so the MinValue start does not cause an immediate drop.
    /// </summary>
    private DateTime _lastPollTime = System.DateTime.MinValue;
    /// <summary>
    /// Time of the last successful status refresh, compared with _updateStateInterval in the loop.
    /// </summary>
    private DateTime _lastUpdateState = System.DateTime.MinValue;
    /// <summary>
    /// Running communication loop and its cancellation source; both are created in
    /// StartCommunication and used by StopCommunication.
    /// </summary>
    private Task _threadTask;
    private CancellationTokenSource _threadCts;

    /// <summary>
    /// Single-slot lock shared by the loop and the public action methods. Each loop pass holds it
    /// from start to end, so an action waits for the current pass to finish, and its bytes on the
    /// stream never interleave with the loop's.
    /// </summary>
    private SemaphoreSlim _semaphor = new SemaphoreSlim(1, 1);

    /// <summary>
    /// Seconds readFleXMLResponse waits for the first DATA frame after the panel acknowledges a
    /// command.
    /// </summary>
    private const int FLEXML_RESPONSE_TIMEOUT = 5; // seconds
    /// <summary>
    /// Seconds finishReadingDataRequest waits for each further chunk. The clock restarts after
    /// every chunk, so a long reply can take longer than this in total.
    /// </summary>
    private const int FLEXML_CHUNK_TIMEOUT = 5; // seconds

    /// <summary>
    /// Reads the unit settings once. Only the address, interval, credentials and use flag come from
    /// settings; session and key data are loaded later by StartCommunication.
    /// </summary>
    internal Panel(RootNode<VApi> root,
        IUnit panelUnit,
        Microsoft.Extensions.Localization.IStringLocalizer localizer,
        IFactory factory,
        TcpClient client,
        ILogger logger,
        SessionIdGenerator sessionIdGenerator)
    {
        _root = root;
        _panelUnit = panelUnit;
        _localizer = localizer;
        _factory = factory;
        _tcpClient = client;
        _logger = logger;
        _sessionIdGenerator = sessionIdGenerator;
        _ip = panelUnit.Settings.Get<string>("_ip");
        // Example: a setting of 0, a missing setting or -3 all end up as 5 seconds after the next
        // line, while 12 stays 12.
        _updateStateInterval = panelUnit.Settings.Get<int>("_update_state_interval", 0);
        _updateStateInterval = _updateStateInterval > 0 ? _updateStateInterval : 5;
        _panelUsername = panelUnit.Settings.Get<string>("_username", "");
        _panelPassword = panelUnit.Settings.Get<string>("_password", "");
        // Only the exact value 1 turns the panel on; 0, 2 or a missing setting leave Use false.
        Use = panelUnit.Settings.Get<int>("_use", 0) == 1;
    }

    /// <summary>
    /// Maps panel event ids to an action name in Item1, which becomes the event action and part of
    /// its localization key, and a second string that parseEvent does not read. parseEvent checks
    /// AREA_EVENTS first and ZONE_EVENTS second, so an id that also appears there, such as 3501 or
    /// 8004, is handled as an area or zone event rather than through this table.
    /// </summary>
    private Dictionary<int, Tuple<string, string>> PANEL_EVENTS = new()
    {
        // B.4.3 PANEL EVENTS
        { 4204, new Tuple<string, string>(@"WPA_SUSPICION", @"") },
        { 7001, new Tuple<string, string>(@"USER_CODE_TAMPER", @"") },
        { 7007, new Tuple<string, string>(@"ALERT", @"ALERT7007") },
        { 7009, new Tuple<string, string>(@"ALERT", @"ALERT7009") },
        { 7010, new Tuple<string, string>(@"CODE_TAMPER_SYSTEM", @"") },
        { 7012, new Tuple<string, string>(@"CODE_TAMPER_X-BUS", @"") },
        { 4205, new Tuple<string, string>(@"WPA_SUSPICION_RESTORE", @"") },
        { 7006, new Tuple<string, string>(@"ALERT", @"ALERT7006") },
        { 7008, new Tuple<string, string>(@"ALERT", @"ALERT7008") },
        { 4000, new Tuple<string, string>(@"USER_DURESS", @"") },
        { 4001, new Tuple<string, string>(@"USER_DURESS_RESTORE", @"") },
        { 4002, new Tuple<string, string>(@"USER_PANIC", @"") },
        { 4008, new Tuple<string, string>(@"USER_PANIC_RESTORE", @"") },
        { 4011, new Tuple<string, string>(@"USER_HOLDUP", @"") },
        { 4012, new Tuple<string, string>(@"USER_HOLDUP_RESTORE", @"") },
        { 4100, new Tuple<string, string>(@"MDT_PANIC", @"") },
        { 4101, new Tuple<string, string>(@"MDT_TILT", @"") },
        { 4102, new Tuple<string, string>(@"MDT_BELT", @"") },
        { 4103, new Tuple<string, string>(@"MAN_DOWN_PANIC_RESTORE", @"") },
        { 4104, new Tuple<string, string>(@"MDT_TILT_RESTORE", @"") },
        { 4105, new Tuple<string, string>(@"MDT_BELT_RESTORE", @"") },
        { 4106, new Tuple<string, string>(@"MDT_TAMPER", @"") },
        { 4200, new Tuple<string, string>(@"WPA_PANIC", @"") },
        { 4201, new Tuple<string, string>(@"WPA_PANIC_RESTORE", @"") },
        { 4202, new Tuple<string, string>(@"WPA_HOLDUP", @"") },
        { 4203, new Tuple<string, string>(@"WPA_HOLDUP_RESTORE", @"") },
        { 5348, new Tuple<string, string>(@"XBUS_PANIC_ALARM", @"") },
        { 5349, new Tuple<string, string>(@"XBUS_PANIC_RESTORE", @"") },
        { 4009, new Tuple<string, string>(@"USER_MEDIC", @"") },
        { 4010, new Tuple<string, string>(@"USER_MEDIC_RESTORE", @"") },
        { 4206, new Tuple<string, string>(@"WPA_MEDICAL", @"") },
        { 4207, new Tuple<string, string>(@"WPA_MEDICAL_RESTORE", @"") },
        { 5352, new Tuple<string, string>(@"XBUS_MEDICAL_ALARM", @"") },
        { 5353, new Tuple<string, string>(@"XBUS_MEDICAL_RESTORE", @"") },
        { 5106, new Tuple<string, string>(@"ANTENNA_TAMPER_FAULT", @"") },
        { 5200, new Tuple<string, string>(@"BELL_TAMPER_FAULT", @"") },
        { 5206, new Tuple<string, string>(@"CABINET_TAMPER_FAULT", @"") },
        { 5212, new Tuple<string, string>(@"AUX_1_TAMPER_FAULT", @"") },
        { 5218, new Tuple<string, string>(@"AUX_2_TAMPER_FAULT", @"") },
        { 5312, new Tuple<string, string>(@"XBUS_TAMPER_FAULT", @"") },
        { 5342, new Tuple<string, string>(@"X-BUS_ANTENNA_TAMPER_FAULT", @"") },
        { 5107, new Tuple<string, string>(@"ANTENNA_TAMPER_RESTORE", @"") },
        { 5207, new Tuple<string, string>(@"CABINET_TAMPER_RESTORE", @"") },
        { 5213, new Tuple<string, string>(@"AUX_1_TAMPER_RESTORE", @"") },
        { 5219, new Tuple<string, string>(@"AUX_2_TAMPER_RESTORE", @"") },
        { 5313, new Tuple<string, string>(@"XBUS_TAMPER_RESTORE", @"") },
        { 5343, new Tuple<string, string>(@"X-BUS_ANTENNA_TAMPER_RESTORE", @"") },
        { 4005, new Tuple<string, string>(@"FOB_LOW_BATT_FAULT", @"") },
        { 5000, new Tuple<string, string>(@"PSU_MAINS_FAULT", @"") },
        { 5006, new Tuple<string, string>(@"PSU_BATTERY_FAULT", @"") },
        { 5012, new Tuple<string, string>(@"PSU_EXT_FUSE_FAULT", @"") },
        { 5018, new Tuple<string, string>(@"PSU_INT_FUSE_FAULT", @"") },
        { 5024, new Tuple<string, string>(@"PSU_AUX_FUSE_FAULT", @"") },
        { 5030, new Tuple<string, string>(@"PSU_FAULT_FAULT", @"") },
        { 5036, new Tuple<string, string>(@"PSU_OUTPUT_FAULT", @"") },
        { 5038, new Tuple<string, string>(@"PSU_LOW_VOLTAGE_TROUBLE", @"") },
        { 5040, new Tuple<string, string>(@"LOW_BATTERY_FAULT", @"") },
        { 5042, new Tuple<string, string>(@"PSU_DISCHARGED", @"") },
        { 5100, new Tuple<string, string>(@"RF_JAM_FAULT", @"") },
        { 5300, new Tuple<string, string>(@"XBUS_CABLE_FAULT", @"") },
        { 5306, new Tuple<string, string>(@"XBUS_COMMS_LOST_FAULT", @"") },
        { 5318, new Tuple<string, string>(@"XBUS_FUSE_FAULT", @"") },
        { 5324, new Tuple<string, string>(@"XBUS_MAINS_FAULT", @"") },
        { 5330, new Tuple<string, string>(@"XBUS_BATTERY_FAULT", @"") },
        { 5336, new Tuple<string, string>(@"XBUS_RF_JAMMING_FAULT", @"") },
        { 5354, new Tuple<string, string>(@"XBUS_PSU_FAULT", @"") },
        { 5360, new Tuple<string, string>(@"KEYPAD_LOCKED", @"") },
        { 5362, new Tuple<string, string>(@"WEB_LOCKED", @"") },
        { 6100, new Tuple<string, string>(@"MODEM_1_FAULT", @"") },
        { 6106, new Tuple<string, string>(@"MODEM_1_LINE_FAULT", @"") },
        { 6112, new Tuple<string, string>(@"MODEM_2_FAULT", @"") },
        { 6114, new Tuple<string, string>(@"MODEM_2_LINE_FAULT", @"") },
        { 7005, new Tuple<string, string>(@"HARDWARE_FAULT", @"") },
        { 4006, new Tuple<string, string>(@"FOB_LOW_BATT_RESTORE", @"") },
        { 5001, new Tuple<string, string>(@"PSU_MAINS_RESTORE", @"") },
        { 5007, new Tuple<string, string>(@"PSU_BATTERY_RESTORE", @"") },
        { 5013, new Tuple<string, string>(@"PSU_EXT_FUSE_RESTORE", @"") },
        { 5019, new Tuple<string, string>(@"PSU_INT_FUSE_RESTORE", @"") },
        { 5025, new Tuple<string, string>(@"PSU_AUX_FUSE_RESTORE", @"") },
        { 5031, new Tuple<string, string>(@"PSU_FAULT_RESTORE", @"") },
        { 5037, new Tuple<string, string>(@"PSU_OUTPUT_OK", @"") },
        { 5039, new Tuple<string, string>(@"PSU_LOW_VOLTAGE_RESTORAL", @"") },
        { 5041, new Tuple<string, string>(@"LOW_BATTERY_RESTORE", @"") },
        { 5101, new Tuple<string, string>(@"RF_JAM_RESTORE", @"") },
        { 5201, new Tuple<string, string>(@"BELL_TAMPER_RESTORE", @"") },
        { 5301, new Tuple<string, string>(@"XBUS_CABLE_FAULT_RESTORE", @"") },
        { 5307, new Tuple<string, string>(@"XBUS_COMMS_LOST_RESTORE", @"") },
        { 5319, new Tuple<string, string>(@"XBUS_FUSE_FAULT_RESTORE", @"") },
        { 5325, new Tuple<string, string>(@"XBUS_MAINS_FAULT_RESTORE", @"") },
        { 5331, new Tuple<string, string>(@"XBUS_BATTERY_RESTORE", @"") },
        { 5337, new Tuple<string, string>(@"XBUS_RF_JAMMING_RESTORE", @"") },
        { 5355, new Tuple<string, string>(@"XBUS_PSU_FAULT_RESTORE", @"") },
        { 5361, new Tuple<string, string>(@"KEYPAD_NOT_LOCKED_OUT", @"") },
        { 5363, new Tuple<string, string>(@"WEB_NOT_LOCKED_OUT", @"") },
        { 6101, new Tuple<string, string>(@"MODEM_1_FAULT_RESTORE", @"") },
        { 6107, new Tuple<string, string>(@"MODEM_1_LINE_FAULT_RESTORE", @"") },
        { 6113, new Tuple<string, string>(@"MODEM_2_FAULT_RESTORE", @"") },
        { 6115, new Tuple<string, string>(@"MODEM_2_LINE_FAULT_RESTORE", @"") },
        { 6000, new Tuple<string, string>(@"NETWORK_FAIL", @"") },
        { 6001, new Tuple<string, string>(@"NETWORK_RESTORAL", @"") },
        { 6002, new Tuple<string, string>(@"FLEXC_ATP_DOWN", @"") },
        { 6003, new Tuple<string, string>(@"FLEXC_ATP_UP", @"") },
        { 6004, new Tuple<string, string>(@"FLEXC_ATS_DOWN", @"") },
        { 6005, new Tuple<string, string>(@"FLEXC_ATS_UP", @"") },
        { 6008, new Tuple<string, string>(@"EDP_RECEIVER_DOWN", @"") },
        { 6009, new Tuple<string, string>(@"EDP_RECEIVER_UP", @"") },
        { 6006, new Tuple<string, string>(@"FLEXC_MANUAL_TEST", @"") },
        { 6007, new Tuple<string, string>(@"FLEXC_AUTOMATIC_TESTCALL_ACTIVE", @"") },
        { 6015, new Tuple<string, string>(@"FLEXC_AUTOMATIC_TESTCALL", @"") },
        { 6010, new Tuple<string, string>(@"EDP_MANUAL_TEST", @"") },
        { 6011, new Tuple<string, string>(@"EDP_AUTOMATIC_TESTCALL", @"") },
        { 6012, new Tuple<string, string>(@"MODEM_MANUAL_TEST", @"") },
        { 6013, new Tuple<string, string>(@"MODEM_AUTOMATIC_TESTCALL", @"") },
        { 7003, new Tuple<string, string>(@"ENGINEER_ENABLED", @"") },
        { 7004, new Tuple<string, string>(@"ENGINEER_DISABLED", @"") },
        { 7000, new Tuple<string, string>(@"SYSTEM_BOOT", @"") },
        { 7002, new Tuple<string, string>(@"DATE_CHANGED", @"") },
        { 7011, new Tuple<string, string>(@"CONFIGURATION_CHANGED", @"") },
        { 8002, new Tuple<string, string>(@"SERVICE_ENGINEER_ACCESS_REQUEST", @"") },
        { 8003, new Tuple<string, string>(@"HOLD-UP_INFORMATION", @"") },
        { 5002, new Tuple<string, string>(@"PSU_MAINS_INHIBIT", @"") },
        { 5003, new Tuple<string, string>(@"PSU_MAINS_DEINHIBIT", @"") },
        { 5004, new Tuple<string, string>(@"PSU_MAINS_ISOLATE", @"") },
        { 5005, new Tuple<string, string>(@"PSU_MAINS_DEISOLATE", @"") },
        { 5008, new Tuple<string, string>(@"PSU_BATTERY_INHIBIT", @"") },
        { 5009, new Tuple<string, string>(@"PSU_BATTERY_DEINHIBIT", @"") },
        { 5010, new Tuple<string, string>(@"PSU_BATTERY_ISOLATE", @"") },
        { 5011, new Tuple<string, string>(@"PSU_BATTERY_DEISOLATE", @"") },
        { 5014, new Tuple<string, string>(@"PSU_EXT_FUSE_INHIBIT", @"") },
        { 5015, new Tuple<string, string>(@"PSU_EXT_FUSE_DEINHIBIT", @"") },
        { 5016, new Tuple<string, string>(@"PSU_EXT_FUSE_ISOLATE", @"") },
        { 5017, new Tuple<string, string>(@"PSU_EXT_FUSE_DEISOLATE", @"") },
        { 5020, new Tuple<string, string>(@"PSU_INT_FUSE_INHIBIT", @"") },
        { 5021, new Tuple<string, string>(@"PSU_INT_FUSE_DEINHIBIT", @"") },
        { 5022, new Tuple<string, string>(@"PSU_INT_FUSE_ISOLATE", @"") },
        { 5023, new Tuple<string, string>(@"PSU_INT_FUSE_DEISOLATE", @"") },
        { 5026, new Tuple<string, string>(@"PSU_AUX_FUSE_INHIBIT", @"") },
        { 5027, new Tuple<string, string>(@"PSU_AUX_FUSE_DEINHIBIT", @"") },
        { 5028, new Tuple<string, string>(@"PSU_AUX_FUSE_ISOLATE", @"") },
        { 5029, new Tuple<string, string>(@"PSU_AUX_FUSE_DEISOLATE", @"") },
        { 5032, new Tuple<string, string>(@"PSU_FAULT_INHIBIT", @"") },
        { 5033, new Tuple<string, string>(@"PSU_FAULT_DEINHIBIT", @"") },
        { 5034, new Tuple<string, string>(@"PSU_FAULT_ISOLATE", @"") },
        { 5035, new Tuple<string, string>(@"PSU_FAULT_DEISOLATE", @"") },
        { 5102, new Tuple<string, string>(@"RF_JAM_INHIBIT", @"") },
        { 5103, new Tuple<string, string>(@"RF_JAM_DEINHIBIT", @"") },
        { 5104, new Tuple<string, string>(@"RF_JAM_ISOLATE", @"") },
        { 5105, new Tuple<string, string>(@"RF_JAM_DEISOLATE", @"") },
        { 5108, new Tuple<string, string>(@"ANTENNA_TAMPER_INHIBIT", @"") },
        { 5109, new Tuple<string, string>(@"ANTENNA_TAMPER_DEINHIBIT", @"") },
        { 5110, new Tuple<string, string>(@"ANTENNA_TAMPER_ISOLATE", @"") },
        { 5111, new Tuple<string, string>(@"ANTENNA_TAMPER_DEISOLATE", @"") },
        { 5202, new Tuple<string, string>(@"BELL_TAMPER_INHIBIT", @"") },
        { 5203, new Tuple<string, string>(@"BELL_TAMPER_DEINHIBIT", @"") },
        { 5204, new Tuple<string, string>(@"BELL_TAMPER_ISOLATE", @"") },
        { 5205, new Tuple<string, string>(@"BELL_TAMPER_DEISOLATE", @"") },
        { 5208, new Tuple<string, string>(@"CABINET_TAMPER_INHIBIT", @"") },
        { 5209, new Tuple<string, string>(@"CABINET_TAMPER_DEINHIBIT", @"") },
        { 5210, new Tuple<string, string>(@"CABINET_TAMPER_ISOLATE", @"") },
        { 5211, new Tuple<string, string>(@"CABINET_TAMPER_DEISOLATE", @"") },
        { 5214, new Tuple<string, string>(@"AUX_1_TAMPER_INHIBIT", @"") },
        { 5215, new Tuple<string, string>(@"AUX_1_TAMPER_DEINHIBIT", @"") },
        { 5216, new Tuple<string, string>(@"AUX_1_TAMPER_ISOLATE", @"") },
        { 5217, new Tuple<string, string>(@"AUX_1_TAMPER_DEISOLATE", @"") },
        { 5220, new Tuple<string, string>(@"AUX_2_TAMPER_INHIBIT", @"") },
        { 5221, new Tuple<string, string>(@"AUX_2_TAMPER_DEINHIBIT", @"") },
        { 5222, new Tuple<string, string>(@"AUX_2_TAMPER_ISOLATE", @"") },
        { 5223, new Tuple<string, string>(@"AUX_2_TAMPER_DEISOLATE", @"") },
        { 5302, new Tuple<string, string>(@"XBUS_CABLE_FAULT_INHIBIT", @"") },
        { 5303, new Tuple<string, string>(@"XBUS_CABLE_FAULT_DEINHIBIT", @"") },
        { 5304, new Tuple<string, string>(@"XBUS_CABLE_FAULT_ISOLATE", @"") },
        { 5305, new Tuple<string, string>(@"XBUS_CABLE_FAULT_DEISOLATE", @"") },
        { 5308, new Tuple<string, string>(@"XBUS_COMMS_LOST_INHIBIT", @"") },
        { 5309, new Tuple<string, string>(@"XBUS_COMMS_LOST_DEINHIBIT", @"") },
        { 5310, new Tuple<string, string>(@"XBUS_COMMS_LOST_ISOLATE", @"") },
        { 5311, new Tuple<string, string>(@"XBUS_COMMS_LOST_DEISOLATE", @"") },
        { 5314, new Tuple<string, string>(@"XBUS_TAMPER_INHIBIT", @"") },
        { 5315, new Tuple<string, string>(@"XBUS_TAMPER_DEINHIBIT", @"") },
        { 5316, new Tuple<string, string>(@"XBUS_TAMPER_ISOLATE", @"") },
        { 5317, new Tuple<string, string>(@"XBUS_TAMPER_DEISOLATE", @"") },
        { 5320, new Tuple<string, string>(@"XBUS_FUSE_FAULT_INHIBIT", @"") },
        { 5321, new Tuple<string, string>(@"XBUS_FUSE_FAULT_DEINHIBIT", @"") },
        { 5322, new Tuple<string, string>(@"XBUS_FUSE_FAULT_ISOLATE", @"") },
        { 5323, new Tuple<string, string>(@"XBUS_FUSE_FAULT_DEISOLATE", @"") },
        { 5326, new Tuple<string, string>(@"XBUS_MAINS_FAULT_INHIBIT", @"") },
        { 5327, new Tuple<string, string>(@"XBUS_MAINS_FAULT_DEINHIBIT", @"") },
        { 5328, new Tuple<string, string>(@"XBUS_MAINS_FAULT_ISOLATE", @"") },
        { 5329, new Tuple<string, string>(@"XBUS_MAINS_FAULT_DEISOLATE", @"") },
        { 5332, new Tuple<string, string>(@"XBUS_BATTERY_INHIBIT", @"") },
        { 5333, new Tuple<string, string>(@"XBUS_BATTERY_DEINHIBIT", @"") },
        { 5334, new Tuple<string, string>(@"XBUS_BATTERY_ISOLATE", @"") },
        { 5335, new Tuple<string, string>(@"XBUS_BATTERY_DEISOLATE", @"") },
        { 5338, new Tuple<string, string>(@"XBUS_RF_JAMMING_INHIBIT", @"") },
        { 5339, new Tuple<string, string>(@"XBUS_RF_JAMMING_DEINHIBIT", @"") },
        { 5340, new Tuple<string, string>(@"XBUS_RF_JAMMING_ISOLATE", @"") },
        { 5341, new Tuple<string, string>(@"XBUS_RF_JAMMING_DEISOLATE", @"") },
        { 5344, new Tuple<string, string>(@"X-BUS_ANTENNA_TAMPER_INHIBIT", @"") },
        { 5345, new Tuple<string, string>(@"X-BUS_ANTENNA_TAMPER_DEINHIBIT", @"") },
        { 5346, new Tuple<string, string>(@"X-BUS_ANTENNA_TAMPER_ISOLATE", @"") },
        { 5347, new Tuple<string, string>(@"X-BUS_ANTENNA_TAMPER_DEISOLATE", @"") },
        { 5356, new Tuple<string, string>(@"XBUS_PSU_FAULT_INHIBIT", @"") },
        { 5357, new Tuple<string, string>(@"XBUS_PSU_FAULT_DEINHIBIT", @"") },
        { 5358, new Tuple<string, string>(@"XBUS_PSU_FAULT_ISOLATE", @"") },
        { 5359, new Tuple<string, string>(@"XBUS_PSU_FAULT_DEISOLATE", @"") },
        { 6102, new Tuple<string, string>(@"MODEM_1_FAULT_INHIBIT", @"") },
        { 6103, new Tuple<string, string>(@"MODEM_1_FAULT_DEINHIBIT", @"") },
        { 6104, new Tuple<string, string>(@"MODEM_1_FAULT_ISOLATE", @"") },
        { 6105, new Tuple<string, string>(@"MODEM_1_FAULT_DEISOLATE", @"") },
        { 6108, new Tuple<string, string>(@"MODEM_1_LINE_FAULT_INHIBIT", @"") },
        { 6109, new Tuple<string, string>(@"MODEM_1_LINE_FAULT_DEINHIBIT", @"") },
        { 6110, new Tuple<string, string>(@"MODEM_1_LINE_FAULT_ISOLATE", @"") },
        { 6111, new Tuple<string, string>(@"MODEM_1_LINE_FAULT_DEISOLATE", @"") },
        { 6116, new Tuple<string, string>(@"MODEM_2_FAULT_INHIBIT", @"") },
        { 6117, new Tuple<string, string>(@"MODEM_2_FAULT_DEINHIBIT", @"") },
        { 6118, new Tuple<string, string>(@"MODEM_2_FAULT_ISOLATE", @"") },
        { 6119, new Tuple<string, string>(@"MODEM_2_FAULT_DEISOLATE", @"") },
        { 6120, new Tuple<string, string>(@"MODEM_2_LINE_FAULT_INHIBIT", @"") },
        { 6121, new Tuple<string, string>(@"MODEM_2_LINE_FAULT_DEINHIBIT", @"") },
        { 6122, new Tuple<string, string>(@"MODEM_2_LINE_FAULT_ISOLATE", @"") },
        { 6123, new Tuple<string, string>(@"MODEM_2_LINE_FAULT_DEISOLATE", @"") },
        { 8000, new Tuple<string, string>(@"CAMERA_OFFLINE", @"") },
        { 8001, new Tuple<string, string>(@"CAMERA_ONLINE", @"") },
        { 3000, new Tuple<string, string>(@"ENTRY_GRANTED", @"") },
        { 3001, new Tuple<string, string>(@"ENTRY_DENIED", @"") },
        { 3002, new Tuple<string, string>(@"EXIT_GRANTED", @"") },
        { 3003, new Tuple<string, string>(@"EXIT_DENIED", @"") },
        { 3007, new Tuple<string, string>(@"DOOR_NORMAL", @"") },
        { 3008, new Tuple<string, string>(@"DOOR_LOCKED", @"") },
        { 3009, new Tuple<string, string>(@"DOOR_UNLOCKED", @"") },
        { 3010, new Tuple<string, string>(@"DOOR_OPEN", @"") },
        { 3011, new Tuple<string, string>(@"DOOR_CLOSED", @"") },
        { 3012, new Tuple<string, string>(@"DOOR_RELEASE", @"") },
        { 3014, new Tuple<string, string>(@"UNKNOWN_CARD", @"") },
        { 4003, new Tuple<string, string>(@"USER_ACCESSING", @"") },
        { 4004, new Tuple<string, string>(@"USER_ACCESSING_END", @"") },
        { 4007, new Tuple<string, string>(@"USER_CODE_CHANGED", @"") },
        { 4013, new Tuple<string, string>(@"USER_WEBPASS_CHANGED", @"") },
        { 3500, new Tuple<string, string>(@"ALARM_CONFIRMED", @"") },
        { 3501, new Tuple<string, string>(@"UNSET", @"") },
        { 3502, new Tuple<string, string>(@"PARTSET_A", @"") },
        { 3503, new Tuple<string, string>(@"PARTSET_B", @"") },
        { 3504, new Tuple<string, string>(@"FULLSET", @"") },
        { 3511, new Tuple<string, string>(@"FAIL_TO_SET", @"") },
        { 3513, new Tuple<string, string>(@"LATE_TO_SET", @"") },
        { 3514, new Tuple<string, string>(@"LATE_TO_UNSET", @"") },
        { 3515, new Tuple<string, string>(@"POST_ALARM_UNSET", @"") },
        { 3516, new Tuple<string, string>(@"EARLY_TO_SET", @"") },
        { 3517, new Tuple<string, string>(@"EARLY_TO_UNSET", @"") },
        { 3518, new Tuple<string, string>(@"AREA_ALARM_ABORT", @"") },
        { 3519, new Tuple<string, string>(@"AREA_WALK_TEST_START", @"") },
        { 3520, new Tuple<string, string>(@"AREA_WALK_TEST_END", @"") },
        { 3521, new Tuple<string, string>(@"ALL_AREAS_FULLSET", @"") },
        { 3522, new Tuple<string, string>(@"ALL_AREAS_UNSET", @"") },
        { 3523, new Tuple<string, string>(@"CONFIRMED_HOLDUP", @"") },
        { 3509, new Tuple<string, string>(@"KEYARM", @"KEYARM3509") },
        { 3510, new Tuple<string, string>(@"KEYARM", @"KEYARM3510") },
        { 3512, new Tuple<string, string>(@"ENTRY_TIMEOUT", @"") },
        { 3524, new Tuple<string, string>(@"ENTRY_TIMER_STARTED", @"") },
        { 8004, new Tuple<string, string>(@"WIRELESS_LOST_EVENT", @"") },
        { 8005, new Tuple<string, string>(@"WIRELESS_SUPERVISION_RESTORE", @"") },
    };

    /// <summary>
    /// Ids handled as area events. parseEvent needs an AREA_ID attribute naming a known AreaItem,
    /// and the event is written for that area with Item1 as the action.
    /// </summary>
    private Dictionary<int, Tuple<string, string>> AREA_EVENTS = new()
    {
        // B.4.2 AREA EVENTS
        { 3500, new Tuple<string, string>(@"ALARM_CONFIRMED", @"") },
        { 3515, new Tuple<string, string>(@"POST_ALARM_UNSET", @"") },
        { 3518, new Tuple<string, string>(@"AREA_ALARM_ABORT", @"") },
        { 3523, new Tuple<string, string>(@"CONFIRMED_HOLDUP", @"") },
        { 3501, new Tuple<string, string>(@"UNSET", @"") },
        { 3502, new Tuple<string, string>(@"PARTSET_A", @"") },
        { 3503, new Tuple<string, string>(@"PARTSET_B", @"") },
        { 3504, new Tuple<string, string>(@"FULLSET", @"") },
        { 3505, new Tuple<string, string>(@"REMOTE_UNSET", @"") },
        { 3506, new Tuple<string, string>(@"REMOTE_PARTSET_A", @"") },
        { 3507, new Tuple<string, string>(@"REMOTE_PARTSET_B", @"") },
        { 3508, new Tuple<string, string>(@"REMOTE_FULLSET", @"") },
        { 3511, new Tuple<string, string>(@"FAIL_TO_SET", @"") },
        { 3513, new Tuple<string, string>(@"LATE_TO_SET", @"") },
        { 3514, new Tuple<string, string>(@"LATE_TO_UNSET", @"") },
        { 3516, new Tuple<string, string>(@"EARLY_TO_SET", @"") },
        { 3517, new Tuple<string, string>(@"EARLY_TO_UNSET", @"") },
        { 3522, new Tuple<string, string>(@"ALL_AREAS_UNSET", @"") },
        { 3521, new Tuple<string, string>(@"ALL_AREAS_FULLSET", @"") },
        { 3519, new Tuple<string, string>(@"AREA_WALK_TEST_START", @"") },
        { 3520, new Tuple<string, string>(@"AREA_WALK_TEST_END", @"") },
        { 3525, new Tuple<string, string>(@"AUTO_SET", @"") },
        { 3526, new Tuple<string, string>(@"AUTO_UNSET", @"") },
    };

    // B.4.4 ZONE EVENTS
    private Dictionary<int, Tuple<string, string>> ZONE_EVENTS = new()
    {
        { 1000, new Tuple<string, string>(@"BURGLARY_ALARM", @"BURGLARY_ALARM") },
        { 1001, new Tuple<string, string>(@"BURGLARY_ALARM", @"BURGLARY_ALARM") },
        { 1002, new Tuple<string, string>(@"BURGLARY_ALARM", @"BURGLARY_ALARM") },
        { 1003, new Tuple<string, string>(@"BURGLARY_ALARM", @"BURGLARY_ALARM") },
        { 1004, new Tuple<string, string>(@"BURGLARY_ALARM", @"BURGLARY_ALARM") },
        { 1011, new Tuple<string, string>(@"ZONE_ALARM", @"ZONE_ALARM") },
        { 1012, new Tuple<string, string>(@"ZONE_ALARM", @"ZONE_ALARM") },
        { 1013, new Tuple<string, string>(@"ZONE_ALARM", @"ZONE_ALARM") },
        { 1014, new Tuple<string, string>(@"ZONE_ALARM", @"ZONE_ALARM") },
        { 1015, new Tuple<string, string>(@"ZONE_ALARM", @"ZONE_ALARM") },
        { 1016, new Tuple<string, string>(@"ZONE_ALARM", @"ZONE_ALARM") },
        { 1017, new Tuple<string, string>(@"BURGLARY_ALARM", @"BURGLARY_ALARM") },
        { 1021, new Tuple<string, string>(@"ZONE_ALARM", @"ZONE_ALARM") },
        { 1022, new Tuple<string, string>(@"BURGLARY_ALARM", @"BURGLARY_ALARM") },
        { 1023, new Tuple<string, string>(@"BURGLARY_ALARM", @"BURGLARY_ALARM") },
        { 1024, new Tuple<string, string>(@"BURGLARY_ALARM", @"BURGLARY_ALARM") },
        { 1025, new Tuple<string, string>(@"BURGLARY_ALARM", @"BURGLARY_ALARM") },
        { 1026, new Tuple<string, string>(@"BURGLARY_ALARM", @"BURGLARY_ALARM") },
        { 1027, new Tuple<string, string>(@"BURGLARY_ALARM", @"BURGLARY_ALARM") },
        { 1028, new Tuple<string, string>(@"BURGLARY_ALARM", @"BURGLARY_ALARM") },
        { 1029, new Tuple<string, string>(@"BURGLARY_ALARM", @"BURGLARY_ALARM") },
        { 1100, new Tuple<string, string>(@"BURGLARY_RESTORAL", @"BURGLARY_RESTORAL") },
        { 1101, new Tuple<string, string>(@"BURGLARY_RESTORAL", @"BURGLARY_RESTORAL") },
        { 1102, new Tuple<string, string>(@"BURGLARY_RESTORAL", @"BURGLARY_RESTORAL") },
        { 1103, new Tuple<string, string>(@"BURGLARY_RESTORAL", @"BURGLARY_RESTORAL") },
        { 1104, new Tuple<string, string>(@"BURGLARY_RESTORAL", @"BURGLARY_RESTORAL") },
        { 1111, new Tuple<string, string>(@"ZONE_RESTORE", @"ZONE_RESTORE") },
        { 1112, new Tuple<string, string>(@"ZONE_RESTORE", @"ZONE_RESTORE") },
        { 1113, new Tuple<string, string>(@"ZONE_RESTORE", @"ZONE_RESTORE") },
        { 1114, new Tuple<string, string>(@"ZONE_RESTORE", @"ZONE_RESTORE") },
        { 1115, new Tuple<string, string>(@"ZONE_RESTORE", @"ZONE_RESTORE") },
        { 1116, new Tuple<string, string>(@"ZONE_RESTORE", @"ZONE_RESTORE") },
        { 1117, new Tuple<string, string>(@"BURGLARY_RESTORAL", @"BURGLARY_RESTORAL") },
        { 1121, new Tuple<string, string>(@"ZONE_RESTORE", @"ZONE_RESTORE") },
        { 1122, new Tuple<string, string>(@"BURGLARY_RESTORAL", @"BURGLARY_RESTORAL") },
        { 1123, new Tuple<string, string>(@"BURGLARY_RESTORAL", @"BURGLARY_RESTORAL") },
        { 1124, new Tuple<string, string>(@"BURGLARY_RESTORAL", @"BURGLARY_RESTORAL") },
        { 1125, new Tuple<string, string>(@"BURGLARY_RESTORAL", @"BURGLARY_RESTORAL") },
        { 1126, new Tuple<string, string>(@"BURGLARY_RESTORAL", @"BURGLARY_RESTORAL") },
        { 1127, new Tuple<string, string>(@"BURGLARY_RESTORAL", @"BURGLARY_RESTORAL") },
        { 1128, new Tuple<string, string>(@"BURGLARY_RESTORAL", @"BURGLARY_RESTORAL") },
        { 1129, new Tuple<string, string>(@"BURGLARY_RESTORAL", @"BURGLARY_RESTORAL") },
        { 1006, new Tuple<string, string>(@"ZONE_ALARM", @"ZONE_ALARM") },
        { 1007, new Tuple<string, string>(@"ZONE_ALARM", @"ZONE_ALARM") },
        { 1106, new Tuple<string, string>(@"ZONE_RESTORE", @"ZONE_RESTORE") },
        { 1107, new Tuple<string, string>(@"ZONE_RESTORE", @"ZONE_RESTORE") },
        { 1010, new Tuple<string, string>(@"ZONE_ALARM", @"ZONE_ALARM") },
        { 1110, new Tuple<string, string>(@"ZONE_RESTORE", @"ZONE_RESTORE") },
        { 1008, new Tuple<string, string>(@"ZONE_ALARM", @"ZONE_ALARM") },
        { 1200, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1201, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1202, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1203, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1204, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1205, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1206, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1207, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1208, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1209, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1210, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1211, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1212, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1213, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1214, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1215, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1216, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1217, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1218, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1219, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1220, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1221, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1222, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1223, new Tuple<string, string>(@"ZONE_TAMPER", @"ZONE_TAMPER") },
        { 1108, new Tuple<string, string>(@"ZONE_RESTORE", @"ZONE_RESTORE") },
        { 1300, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1301, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1302, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1303, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1304, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1305, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1306, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1307, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1308, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1309, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1310, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1311, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1312, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1313, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1314, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1315, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1316, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1317, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1318, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1319, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1320, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1321, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1322, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 1323, new Tuple<string, string>(@"ZONE_TAMPER_RESTORE", @"ZONE_TAMPER_RESTORE") },
        { 3509, new Tuple<string, string>(@"KEYARM", @"KEYARM") },
        { 3510, new Tuple<string, string>(@"KEYARM", @"KEYARM") },
        { 3512, new Tuple<string, string>(@"ENTRY_TIMEOUT", @"") },
        { 3524, new Tuple<string, string>(@"ENTRY_TIMER_STARTED", @"") },
        { 1005, new Tuple<string, string>(@"ZONE_ALARM", @"ZONE_ALARM") },
        { 1019, new Tuple<string, string>(@"ZONE_ALARM", @"ZONE_ALARM") },
        { 1020, new Tuple<string, string>(@"ZONE_ALARM", @"ZONE_ALARM") },
        { 1800, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1801, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1802, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1803, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1804, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1805, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1806, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1807, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1808, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1809, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1810, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1811, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1812, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1813, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1814, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1815, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1816, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1817, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1818, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1819, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1820, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1821, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1822, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 1823, new Tuple<string, string>(@"TROUBLE", @"TROUBLE") },
        { 2108, new Tuple<string, string>(@"ZONE_LOW_BATTERY", @"") },
        { 1105, new Tuple<string, string>(@"ZONE_RESTORE", @"ZONE_RESTORE") },
        { 1119, new Tuple<string, string>(@"ZONE_RESTORE", @"ZONE_RESTORE") },
        { 1120, new Tuple<string, string>(@"ZONE_RESTORE", @"ZONE_RESTORE") },
        { 1900, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1901, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1902, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1903, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1904, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1905, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1906, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1907, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1908, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1909, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1910, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1911, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1912, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1913, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1914, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1915, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1916, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1917, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1918, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1919, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1920, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1921, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1922, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 1923, new Tuple<string, string>(@"TROUBLE_RESTORE", @"TROUBLE_RESTORE") },
        { 2109, new Tuple<string, string>(@"ZONE_LOW_BATTERY_RESTORED", @"") },
        { 1009, new Tuple<string, string>(@"ZONE_ALARM", @"ZONE_ALARM") },
        { 1109, new Tuple<string, string>(@"ZONE_RESTORE", @"ZONE_RESTORE") },
        { 8004, new Tuple<string, string>(@"WIRELESS_LOST_EVENT", @"") },
        { 8005, new Tuple<string, string>(@"WIRELESS_SUPERVISION_RESTORE", @"") },
        { 1400, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1401, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1402, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1403, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1404, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1405, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1406, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1407, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1408, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1409, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1410, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1411, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1412, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1413, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1414, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1415, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1416, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1417, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1418, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1419, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1420, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1421, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1422, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1423, new Tuple<string, string>(@"ZONE_INHIBIT", @"ZONE_INHIBIT") },
        { 1500, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1501, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1502, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1503, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1504, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1505, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1506, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1507, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1508, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1509, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1510, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1511, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1512, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1513, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1514, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1515, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1516, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1517, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1518, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1519, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1520, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1521, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1522, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1523, new Tuple<string, string>(@"ZONE_DEINHIBIT", @"ZONE_DEINHIBIT") },
        { 1600, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1601, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1602, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1603, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1604, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1605, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1606, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1607, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1608, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1609, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1610, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1611, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1612, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1613, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1614, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1615, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1616, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1617, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1618, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1619, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1620, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1621, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1622, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1623, new Tuple<string, string>(@"ZONE_ISOLATE", @"ZONE_ISOLATE") },
        { 1700, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1701, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1702, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1703, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1704, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1705, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1706, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1707, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1708, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1709, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1710, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1711, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1712, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1713, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1714, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1715, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1716, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1717, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1718, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1719, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1720, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1721, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1722, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 1723, new Tuple<string, string>(@"ZONE_DEISOLATE", @"ZONE_DEISOLATE") },
        { 2000, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2001, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2002, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2003, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2004, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2005, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2006, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2007, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2008, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2009, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2010, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2011, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2012, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2013, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2014, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2015, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2016, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2017, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2018, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2019, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2020, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2021, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2022, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2023, new Tuple<string, string>(@"ZONE_WALKED", @"ZONE_WALKED") },
        { 2100, new Tuple<string, string>(@"ZONE_INPUT_OPEN", @"") },
        { 2101, new Tuple<string, string>(@"ZONE_INPUT_CLOSED", @"") },
        { 2102, new Tuple<string, string>(@"ZONE_INPUT_SHORTED", @"") },
        { 2103, new Tuple<string, string>(@"ZONE_INPUT_DISCONNECTED", @"") },
        { 2104, new Tuple<string, string>(@"ZONE_INPUT_MASKED", @"") },
        { 2105, new Tuple<string, string>(@"ZONE_INPUT_FAULT", @"") },
        { 2106, new Tuple<string, string>(@"ZONE_INPUT_UNSTABLE", @"") },
        { 2107, new Tuple<string, string>(@"ZONE_INPUT_OUT_OF_BOUNDS", @"") },
    };

    /// <summary>
    /// Returns the attribute's text, or logs the missing name and returns null, so callers must
    /// check for null before parsing the value.
    /// </summary>
    private string getAttributeValue(XElement xml, string attrName)
    {
        var attr = xml.Attribute(attrName);
        if (attr == null)
        {
            _logger.LogError("Missing attribute: " + attrName);
            return null;
        }

        return attr.Value;
    }

    /// <summary>
    /// Logs the formatted message at error level with the given arguments; nothing is sent to the
    /// data bus.
    /// </summary>
    private void sendErrorMsg(string fmt, params object[] p)
    {
        _logger.LogError(fmt, p);
    }

    /// <summary>
    /// Turns one event XML element into a bus event: EV_ID picks the table, the table picks the
    /// target unit, and TIMESTAMP becomes the event time. An attribute that cannot be read, or an
    /// area or zone missing from the unit tree, drops the event after logging; an id found in no
    /// table is dropped without a log.
    /// </summary>
    private async ValueTask parseEvent(XElement xml)
    {
        if (!xml.TryGetInt32Attribute("EV_ID", out var evId))
        {
            _logger.LogInformation("Failed to parse evId");
            return;
        }

        if (!xml.TryGetTimestamp14("TIMESTAMP", out var timestamp))
        {
            _logger.LogInformation("Failed to parse timestamp");
            return;
        }

        Tuple<string, string> ev;
        // Order matters: area table, then zone table, then panel table. The first table that
        // contains the id decides, even when its lookup of the area or zone then fails.
        if (AREA_EVENTS.TryGetValue(evId, out ev))
        {
            if (!xml.TryGetInt32Attribute("AREA_ID", out var areaId))
            {
                _logger.LogWarning("Failed to parse areaId");
                sendErrorMsg("Failed to parse areaId");
                return;
            }

            // Looks the area up among the panel unit's children by the panel's own area id.
            var area = findAreaById(areaId);
            if (area == null)
            {
                _logger.LogInformation("Cannot find area by id");
                sendErrorMsg("Unknown area {0}", areaId);
                return;
            }

            // The description is empty; only the action name and the panel timestamp vary between
            // area events.
            await sendEvent(area, ev.Item1, "", timestamp, default);
            return;
        }

        // Zone ids only need to be unique within the named area, because findZoneById searches the
        // children of that area alone.
        if (ZONE_EVENTS.TryGetValue(evId, out ev))
        {
            if (!xml.TryGetInt32Attribute("AREA_ID", out var areaId))
            {
                _logger.LogInformation("Failed to parse areaId");
                return;
            }

            if (!xml.TryGetInt32Attribute("ZONE_ID", out var zoneId))
            {
                _logger.LogInformation("Failed to parse zoneId");
                return;
            }

            var zone = findZoneById(areaId, zoneId);
            if (zone == null)
            {
                _logger.LogInformation("Cannot find zone by id");
                sendErrorMsg("Unknown zone {0}", zoneId);
                return;
            }


            await sendEvent(zone, ev.Item1, "", timestamp, default);
            return;
        }

        // Panel events carry no area or zone attributes and are written against the panel unit
        // itself.
        if (PANEL_EVENTS.TryGetValue(evId, out ev))
        {
            await sendEvent(_panelUnit, ev.Item1, "",
                timestamp, default);
        }
    }

    /// <summary>
    /// Returns null when either the area or the zone within it is missing, so callers need only one
    /// null check.
    /// </summary>
    private ZoneItem findZoneById(int areaId,
        int zoneId)
    {
        var area = findAreaById(areaId);
        if (area == null)
        {
            return null;
        }

        return area.GetChildren().OfType<ZoneItem>().FirstOrDefault(it => it.VanderbiltId == zoneId);
    }

    /// <summary>
    /// First AreaItem child whose VanderbiltId matches, or null; only direct children of the panel
    /// unit are searched.
    /// </summary>
    private AreaItem findAreaById(int areaId)
    {
        return _panelUnit.GetChildren().OfType<AreaItem>().FirstOrDefault(it => it.VanderbiltId == areaId);
    }

    /// <summary>
    /// Runs one zone command under the shared lock and turns the outcome into an event that is
    /// returned to the caller but not written to the bus here. Success gives SYSTEM_MESSAGE with
    /// the localized command_done text or OK. Failure gives ERROR with the decoded panel error
    /// text, which is null for unknown actions and for failed exchanges.
    /// </summary>
    public async ValueTask<IMessage> ZoneAction(ZoneItem zone,
        IAction action,
        CancellationToken token)
    {
        // The wait can be cancelled through the token. The lock is released in finally only when
        // it was really taken, because a cancelled wait throws before the try.
        await _semaphor.WaitAsync(token);

        try
        {
            return zoneControl(zone, action.Id, out var addInfo)
                ? createEvent(zone, "SYSTEM_MESSAGE", _localizer?["command_done"]?.Value ?? "OK")
                : createEvent(zone, "ERROR", addInfo);
        }
        finally
        {
            _semaphor.Release();
        }
    }

    /// <summary>
    /// Same pattern as ZoneAction for area commands. RESTORE is sent as one zone command per
    /// eligible zone, all under this single lock acquisition.
    /// </summary>
    public async ValueTask<IMessage> AreaAction(AreaItem area,
        IAction action,
        CancellationToken token)
    {
        await _semaphor.WaitAsync(token);

        try
        {
            return areaControl(area, action.Id, out var addInfo)
                ? createEvent(area, "SYSTEM_MESSAGE", _localizer?["command_done"]?.Value ?? "OK")
                : createEvent(area, "ERROR", addInfo);
        }
        finally
        {
            _semaphor.Release();
        }
    }

    /// <summary>
    /// Panel commands also append the action id to the text. Example: a successful SEND_TIME leaves
    /// addInfo null, null plus SEND_TIME is SEND_TIME, and without a localizer the description is
    /// OK SEND_TIME. A failure with panel error text X gives ERROR with X followed directly by the
    /// id.
    /// </summary>
    public async ValueTask<IMessage> PanelAction(IAction action, CancellationToken token)
    {
        await _semaphor.WaitAsync(token);

        try
        {
            var success = panelControl(action.Id, out var addInfo);
            addInfo += action.Id;
            return success
                ? createEvent(_panelUnit, "SYSTEM_MESSAGE", (_localizer?["command_done"]?.Value ?? "OK") + " " + addInfo)
                : createEvent(_panelUnit, "ERROR", addInfo);
        }
        finally
        {
            _semaphor.Release();
        }
    }

    internal string IntellectType => @"VANDERBILT_PANEL";

    internal string Ip => _ip;

    internal bool IsClientExist => _tcpClient != null;

    /// <summary>
    /// Null until a handshake succeeds or a saved session is loaded at start.
    /// </summary>
    internal uint? SessionId => _panelData?.SessionId;

    /// <summary>
    /// Order matters: saved session and key data are loaded before the loop starts, so the first
    /// message after a restart can be accepted as a reconnect or decrypted with the stored key. The
    /// returned task completes only when the loop ends, either through cancellation of the caller's
    /// token or StopCommunication, or through an exception.
    /// </summary>
    internal async Task StartCommunication(CancellationToken token)
    {
        loadPanelData();
        loadEncryptionData();
        _threadCts = CancellationTokenSource.CreateLinkedTokenSource(token);
        _threadTask = threadFunc(_threadCts.Token);
        await _threadTask;
    }

    /// <summary>
    /// Cancels the loop and waits for it. WhenAny completes without rethrowing, so a loop that
    /// ended by cancellation or by an error does not throw here.
    /// </summary>
    internal async Task StopCommunication()
    {
        if (_threadTask != null)
            _threadCts.Cancel();

        await Task.WhenAny(_threadTask ?? Task.CompletedTask);
    }

    /// <summary>
    /// Set only by the constructor, from the _use setting.
    /// </summary>
    internal bool Use { get; private set; }

    /// <summary>
    /// Reads the panel's area and zone layout under the shared lock, using the same status commands
    /// as the periodic refresh. Without credentials it throws InvalidOperationException, and if
    /// either command fails it returns an empty dictionary. A repeated area id makes Add throw, and
    /// a zone whose area id was not in the area reply makes the indexer throw KeyNotFoundException.
    /// </summary>
    public async Task<Dictionary<int, VanderbiltArea>> ReadConfiguration(CancellationToken token)
    {
        await _semaphor.WaitAsync(token);

        try
        {
            string addInfo = null;
            if (string.IsNullOrEmpty(_panelUsername) || string.IsNullOrEmpty(_panelPassword))
                throw new InvalidOperationException("Specify username and password.");
            var result = new Dictionary<int, VanderbiltArea>();

            var areaStatusCommand = new GetAreaStatus(0);
            if (!executeFleXMLCommand(areaStatusCommand, out GetAreaStatusReply areaStatusReply, out addInfo))
                return result;

            var zoneStatusCommand = new GetZoneStatus(0);
            if (!executeFleXMLCommand(zoneStatusCommand, out GetZoneStatusReply zoneStatusReply, out addInfo))
                return result;

            // Areas must be added before zones, because each zone is attached by looking up its
            // AreaId in the result.
            areaStatusReply.AreaStatuses.ForEach(zs =>
                result.Add(zs.AreaId, new VanderbiltArea() { VanderbiltId = zs.AreaId, VanderbiltName = zs.AreaName }));

            zoneStatusReply.ZoneStatuses.ForEach(zs =>
                result[zs.AreaId].VanderbiltZones.Add(new VanderbiltZone()
                    { VanderbiltId = zs.ZoneId, VanderbiltName = zs.ZoneName }));
            return result;
        }
        finally
        {
            _semaphor.Release();
        }
    }


    /// <summary>
    /// Per-address file for session data in the system temp folder; the address text goes into the
    /// name as it is.
    /// </summary>
    private string getFileName()
    {
        return Path.Combine(System.IO.Path.GetTempPath(), $"vanderbilt{_ip}.dat");
    }

    /// <summary>
    /// Reads five unsigned numbers, one per line, in the order savePanelData writes them: session
    /// id, SptSeqNo, RctSeqNo, account code, receiver id. A missing file leaves _panelData as it
    /// was. A short or unparsable file sets it to null, so a later reconnect is refused with
    /// INVALID_SESSION_ID.
    /// </summary>
    private void loadPanelData()
    {
        var fileName = getFileName();
        if (!File.Exists(fileName))
        {
            return;
        }

        var p = new PanelData();
        try
        {
            using var f = new StreamReader(fileName);
            p.SessionId = UInt32.Parse(f.ReadLine()!);
            p.SptSeqNo = UInt32.Parse(f.ReadLine()!);
            p.RctSeqNo = UInt32.Parse(f.ReadLine()!);
            p.SptAccountCode = UInt32.Parse(f.ReadLine()!);
            p.RctId = UInt32.Parse(f.ReadLine()!);
            // Assigned only after all five lines parse, so a partial read never leaves half-filled
            // data in use.
            _panelData = p;
        }
        catch (Exception ex)
        {
            _logger.LogInformation($"Failed to loadPanelData. IP: {_ip} Ex: {ex}");
            _panelData = null;
            return;
        }
    }

    /// <summary>
    /// Rewrites the whole file after each sequence change, in the line order loadPanelData expects.
    /// Write errors are logged and swallowed, so the numbers in memory stay in use even when the
    /// file falls behind.
    /// </summary>
    private void savePanelData()
    {
        var fileName = getFileName();
        try
        {
            if (_panelData == null)
            {
                File.Delete(fileName);
            }

            using var f = new StreamWriter(fileName, false);
            f.WriteLine(_panelData.SessionId);
            f.WriteLine(_panelData.SptSeqNo);
            f.WriteLine(_panelData.RctSeqNo);
            f.WriteLine(_panelData.SptAccountCode);
            f.WriteLine(_panelData.RctId);
            f.Flush();
            _logger.LogDebug("savePanelData: " + _panelData.ToString());
        }
        catch (Exception ex)
        {
            _logger.LogInformation($"Failed to savePanelData. Ip: {_ip} Ex: {ex}");
        }
    }


    private string getEncryptionFileName()
    {
        return Path.Combine(System.IO.Path.GetTempPath(), $"vanderbilt_enc{_ip}.dat");
    }

    /// <summary>
    /// Clears the key first, so a missing or unreadable file means messages are parsed without a
    /// key. The file holds the key id on the first line and the key bytes as Base64 on the second.
    /// </summary>
    private void loadEncryptionData()
    {
        _encryptionData = null;
        var fileName = getEncryptionFileName();
        if (!File.Exists(fileName))
        {
            return;
        }

        try
        {
            using var f = new StreamReader(fileName);
            var encId = UInt32.Parse(f.ReadLine()!);
            var encKey = Convert.FromBase64String(f.ReadLine()!);
            _encryptionData = new EncryptionData { EncryptionId = encId, EncryptionKey = encKey };
            _logger.LogInformation($"Load encryption data. EncryptionId: {_encryptionData.EncryptionId}");
        }
        catch (Exception ex)
        {
            _logger.LogInformation($"Failed to read encryption data file. Ex: {ex}");
        }
    }

    /// <summary>
    /// Null deletes the file, so a restart also starts without a key; otherwise the id and the
    /// Base64 key are written in the order loadEncryptionData reads them. Errors are only logged.
    /// </summary>
    private void saveEncryptionData()
    {
        var fileName = getEncryptionFileName();

        try
        {
            if (_encryptionData == null)
            {
                File.Delete(fileName);
                _logger.LogInformation("Remove encryption data file " + fileName);
                return;
            }

            using var f = new StreamWriter(getEncryptionFileName());
            f.WriteLine(_encryptionData.EncryptionId);
            f.WriteLine(Convert.ToBase64String(_encryptionData.EncryptionKey));
            f.Flush();
            _logger.LogInformation($"SaveEncryptionData EncryptionId: {_encryptionData.EncryptionId}");
        }
        catch (Exception ex)
        {
            _logger.LogInformation($"Failed to save encryption data. Ex: {ex}");
        }
    }

    /// <summary>
    /// Next sequence number in 32-bit space. The argument is 64 bits wide, so the increment cannot
    /// overflow before the check. Example: 7 gives 8, and 4294967295 gives 4294967296, which is
    /// above UInt32.MaxValue and becomes 0.
    /// </summary>
    private UInt64 increaseSeq(UInt64 val)
    {
        val++;
        if (val > UInt32.MaxValue)
            val = 0;
        return val;
    }

    /// <summary>
    /// Background loop. Each pass, under the lock, it drops a stale link, connects if needed, reads
    /// one unsolicited panel message, refreshes status when the interval has passed, then pushes
    /// the link state to areas and zones. It runs until cancellation or an exception and closes the
    /// client on the way out.
    /// </summary>
    private async Task threadFunc(CancellationToken token)
    {
        try
        {
            while (true)
            {
                await _semaphor.WaitAsync(token);

                try
                {
                    // Besides yielding, this delay throws when the token is cancelled, which is
                    // how the loop leaves while idle.
                    await Task.Delay(TimeSpan.FromMilliseconds(1), token);

                    // Runs before the connect check, so a link dropped here for lack of polls is
                    // closed and reported in the same pass.
                    checkState();

                    if (IsClientExist)
                    {
                        // The handshake is tried only while the link is not LINK_SET. On success
                        // both timers restart, so neither the poll timeout nor the status refresh
                        // fires at once.
                        if (_linkState != LinkState.LINK_SET)
                            if (connect())
                            {
                                _lastUpdateState = DateTime.Now;
                                _lastPollTime = DateTime.Now; // Prevent immediate timeout
                                updateState(LinkState.LINK_SET);
                            }
                            else
                            {
                                // A failed handshake closes and discards the client; since no new
                                // client is assigned afterwards, later passes take the LINK_LOST
                                // branch below.
                                closeClientAndUpdateState();
                            }
                    }
                    else
                    {
                        // Without a client the pass only reports LINK_LOST and sleeps 100 ms, so
                        // this branch does not spin while holding the lock.
                        updateState(LinkState.LINK_LOST);
                        Thread.Sleep(100);
                    }

                    // check for polls
                    if (_linkState == LinkState.LINK_SET)
                        handlePanelMessage();

                    // update panel state
                    if (_linkState == LinkState.LINK_SET)
                    {
                        // Example: with an interval of 5, a pass 5.2 seconds after the last
                        // success runs engineer mode, then alerts, areas and zones. Any failed
                        // command closes the link, and the timestamp moves on only when all of
                        // them succeed.
                        if ((DateTime.Now - _lastUpdateState).TotalSeconds > _updateStateInterval)
                        {
                            if (!await updateEngineerModeState())
                            {
                                closeClientAndUpdateState();
                            }
                            else if (!await updateChildState())
                            {
                                closeClientAndUpdateState();
                            }
                            else
                            {
                                _lastUpdateState = DateTime.Now;
                            }
                        }
                    }

                    handleIntellectReact();

                    // Runs every pass, but only areas and zones reported as changed get their
                    // states written.
                    updateChildLinkState(_linkState);
                }
                finally
                {
                    _semaphor.Release();
                }
            }
        }
        catch (Exception ex)
        {
            // Cancellation is rethrown; any other exception is logged and rethrown, and the client
            // is closed in finally either way.
            token.ThrowIfCancellationRequested();
            _logger.LogError(ex, "Communication loop stopped. IP: {0}", _ip);
            throw;
        }
        finally
        {
            closeClientAndUpdateState();
        }
    }

    /// <summary>
    /// Asks for the panel summary and resends the panel states when the engineer mode differs from
    /// the last value; this includes the first reply, since the stored value starts null. A failed
    /// command returns false, which makes the loop close the link.
    /// </summary>
    private async Task<bool> updateEngineerModeState()
    {
        string addInfo;

        var cmd = new GetPanelSummary();
        if (!executeFleXMLCommand(cmd, out GetPanelSummaryReply reply, out addInfo))
        {
            _logger.LogInformation("Failed to update engineer mode: {0}", addInfo);
            return false;
        }

        if (!_engineerMode.HasValue || _engineerMode.Value != reply.EngMode)
        {
            _engineerMode = reply.EngMode;
            await sendStateToIntellect();
        }

        return true;
    }

    /// <summary>
    /// Refresh order is alerts, areas, zones. The first failure skips the rest and returns false,
    /// so the loop closes the link.
    /// </summary>
    private async Task<bool> updateChildState()
    {
        if (!await checkAlertStatus())
            return false;
        if (!await updateAreaStatus())
            return false;
        if (!await updateZoneStatus())
            return false;
        return true;
    }

    /// <summary>
    /// Fetches all alerts and resends the panel states when their flags changed. It then groups the
    /// alert ids of zone-related alerts by area and hands them to updateAreaChildState.
    /// </summary>
    private async Task<bool> checkAlertStatus()
    {
        string addInfo;
        var cmd = new GetAlertStatus(true,
            true,
            true,
            true,
            true,
            SPCLanguage.English_USA);

        if (!executeFleXMLCommand(cmd, out GetAlertStatusReply reply, out addInfo))
        {
            _logger.LogInformation("Failed to checkAlertStatus: {0}", addInfo);
            return false;
        }

        // The panel's ALERTS_* states follow the flags of these alerts.
        var previous = _alertStatuses;
        _alertStatuses = reply.AlertStatuses;
        // Change detection compares only these four flags per alert, in list order. The same
        // alerts in a different order, or one more alert, count as a change, while a change in any
        // other field does not.
        Func<GetAlertStatusReply.AlertStatus, (int, int, int, int)> flags = a => (a.ALARM_FLAG, a.ALERT_FLAG, a.INHIBITED, a.ISOLATED);
        if (previous == null || !previous.Select(flags).SequenceEqual(_alertStatuses.Select(flags)))
            await sendStateToIntellect();

        var areaStates = new Dictionary<AreaItem, HashSet<int>>();

        // Only alerts of group type 1 are kept, and their group id is taken as a zone id; alerts
        // whose zone is not in the unit tree are skipped.
        reply.AlertStatuses.ForEach(st =>
        {
            // Игнорируем статусы ошибок касающиеся только панели.
            if (st.AlertGroupType != 1)
            {
                return;
            }

            if (!tryFindZoneById(st.AlertGroupId, out var area, out var zone))
            {
                return;
            }

            if (!areaStates.ContainsKey(area))
            {
                areaStates[area] = new HashSet<int>();
            }

            // The set removes repeated alert ids within an area. Example: alerts 5 and 7 on zones
            // of area A, plus alert 5 on another zone of A, give A with {5, 7}.
            areaStates[area].Add(st.AlertId);
        });

        // Called even when the dictionary is empty, so areas whose alerts have all cleared are
        // reset there.
        await updateAreaChildState(areaStates);

        return true;
    }

    /// <summary>
    /// Searches every area for a zone with the given id and returns the first match together with
    /// its area; both outputs are null when nothing matches.
    /// </summary>
    private bool tryFindZoneById(int alertGroupId, out AreaItem area, out ZoneItem zone)
    {
        foreach (var rcArea in _panelUnit.GetChildren().OfType<AreaItem>())
        {
            var rcZone = rcArea.GetChildren().OfType<ZoneItem>().FirstOrDefault(it => it.VanderbiltId == alertGroupId);
            if (rcZone != null)
            {
                area = rcArea;
                zone = rcZone;
                return true;
            }
        }

        area = null;
        zone = null;
        return false;
    }

    /// <summary>
    /// Areas with alerts get their alert-id set and all others are reset. States are resent only
    /// when UpdateChildState or ResetChildState reports a change, so an area that stays free of
    /// alerts sends nothing.
    /// </summary>
    private async Task updateAreaChildState(Dictionary<AreaItem, HashSet<int>> areaStates)
    {
        foreach (var rcArea in _panelUnit.GetChildren().OfType<AreaItem>())
        {
            if (areaStates.ContainsKey(rcArea))
            {
                if (rcArea.UpdateChildState(areaStates[rcArea]))
                {
                    var es = rcArea.GetActualStates();
                    var states = resolveStates(rcArea, es, States.AREA);
                    await sendStates(states, rcArea, CancellationToken.None);
                }
            }
            else if (rcArea.ResetChildState())
            {
                var es = rcArea.GetActualStates();
                var states = resolveStates(rcArea, es, States.AREA);
                await sendStates(states, rcArea, CancellationToken.None);
            }
        }
    }

    /// <summary>
    /// Refreshes every zone from one GetZoneStatus reply. Zones missing from the unit tree are
    /// skipped, and states are sent only for zones whose UpdateState reports a change.
    /// </summary>
    private async Task<bool> updateZoneStatus()
    {
        string addInfo;

        var cmd = new GetZoneStatus(0);
        if (!executeFleXMLCommand(cmd, out GetZoneStatusReply reply, out addInfo))
        {
            _logger.LogInformation("Failed to updateZoneStatus: {0}", addInfo);
            return false;
        }

        foreach (var rcZone in reply.ZoneStatuses)
        {
            var zone = findZoneById(rcZone.AreaId, rcZone.ZoneId);
            if (zone == null)
            {
                continue;
            }

            if (zone.UpdateState(rcZone.Status, rcZone.ProcState, false))
            {
                var es = zone.GetActualStates();
                var states = resolveStates(zone, es, States.ZONE);
                await sendStates(states, zone, CancellationToken.None);
            }
        }

        return true;
    }

    /// <summary>
    /// Refreshes every area from one GetAreaStatus reply. UpdateState receives the mode and the
    /// not-ready set and returns whether the area changed, plus the zones that changed with it;
    /// each of these gets its own state write.
    /// </summary>
    private async Task<bool> updateAreaStatus()
    {
        string addInfo;

        var cmd = new GetAreaStatus(0);
        if (!executeFleXMLCommand(cmd, out GetAreaStatusReply reply, out addInfo))
        {
            _logger.LogInformation("Failed to updateAreaStatus: {0}", addInfo);
            return false;
        }

        foreach (var rcArea in reply.AreaStatuses)
        {
            var area = findAreaById(rcArea.AreaId);
            if (area == null)
            {
                continue;
            }

            var (isAreaChanged, changedZones) = area.UpdateState(rcArea.Mode, rcArea.NotReadySet);
            if (isAreaChanged)
            {
                var es = area.GetActualStates();
                var states = resolveStates(area, es, States.AREA);
                await sendStates(states, area, CancellationToken.None);
            }

            foreach (var rcZone in changedZones)
            {
                var es = rcZone.GetActualStates();
                var states = resolveStates(rcZone, es, States.ZONE);
                await sendStates(states, rcZone, CancellationToken.None);
            }
        }

        return true;
    }

    /// <summary>
    /// Drops the link when no poll was acknowledged for 40 seconds. Example: with the last poll at
    /// time t, a pass at t plus 39 s keeps the link and one at t plus 41 s closes it. Does nothing
    /// unless the link is LINK_SET.
    /// </summary>
    private void checkState()
    {
        if (_linkState != LinkState.LINK_SET)
            return;

        const int timeoutDelay = 30 + 10;
        if ((DateTime.Now - _lastPollTime).TotalSeconds < timeoutDelay)
            return;

        closeClientAndUpdateState();
    }

    private void handleIntellectReact()
    {
    }

    /// <summary>
    /// Sends zone action 4, the code zoneControl uses for RESTORE, to each zone of the area whose
    /// Mode is above 3; zones without a Mode are skipped. A failure does not stop the remaining
    /// zones. The result is false if any zone failed, and addInfo ends up null either way.
    /// </summary>
    private bool restoreArea(AreaItem area, string action, out string addInfo)
    {
        var allRestored = true;
        foreach (var rcZone in area.GetChildren().OfType<ZoneItem>())
        {
            if (!rcZone.Mode.HasValue)
                continue;

            if (rcZone.Mode.Value > 3)
            {
                if (!executeZoneControl(rcZone, 4, out addInfo))
                {
                    allRestored = false;
                }
            }
        }

        addInfo = null;
        return allRestored;
    }

    /// <summary>
    /// Maps the four set modes to 0 to 3, sends one mode change for this area and finds this area's
    /// entry in the reply. A reply without that entry fails with whatever addInfo the command
    /// produced. Example: PARTSET_B sends mode 2.
    /// </summary>
    private bool changeAreaMode(AreaItem area, string action, out string addInfo)
    {
        int mode;
        switch (action)
        {
            case "UNSET":
                mode = 0;
                break;
            case "PARTSET_A":
                mode = 1;
                break;
            case "PARTSET_B":
                mode = 2;
                break;
            case "FULLSET":
                mode = 3;
                break;
            default:
                addInfo = null;
                _logger.LogWarning("Unexpected action: {0}", action);
                return false;
        }

        var cmd = new AreaChangeMode(area.VanderbiltId, mode);
        if (!executeFleXMLCommand(cmd, out AreaChangeModeReply reply, out addInfo))
            return false;

        var targetArea =
            reply.Results.Find((AreaChangeModeReply.AreaChangeMode r) => { return r.AreaId == area.VanderbiltId; });
        if (targetArea == null)
            return false;

        return analyzeResult(targetArea.Result, out addInfo);
    }

    /// <summary>
    /// Result 0 is success with no text; any other code is turned into localized text by
    /// ErrorCode.Parse and reported as a failure.
    /// </summary>
    private bool analyzeResult(int result, out string addInfo)
    {
        if (result == 0)
        {
            addInfo = null;
            return true;
        }

        ErrorCode.Parse(_localizer, result, out addInfo);
        return false;
    }

    /// <summary>
    /// Maps the five zone action names to the codes 0 to 4 that ZoneControl sends; an unknown name
    /// fails without contacting the panel.
    /// </summary>
    private bool zoneControl(ZoneItem zone, string actionStr, out string addInfo)
    {
        int action;
        switch (actionStr)
        {
            case "INHIBIT":
                action = 0;
                break;
            case "DE_INHIBIT":
                action = 1;
                break;
            case "ISOLATE":
                action = 2;
                break;
            case "DE_ISOLATE":
                action = 3;
                break;
            case "RESTORE":
                action = 4;
                break;
            default:
                _logger.LogInformation("Unexpected action: {0}", actionStr);
                addInfo = null;
                return false;
        }

        return executeZoneControl(zone, action, out addInfo);
    }

    /// <summary>
    /// Dispatches area actions: the four set modes go to changeAreaMode, RESTORE goes to
    /// restoreArea, and anything else fails with null text and no command.
    /// </summary>
    private bool areaControl(AreaItem area, string actionStr, out string addInfo)
    {
        switch (actionStr)
        {
            case "UNSET":
            case "PARTSET_A":
            case "PARTSET_B":
            case "FULLSET":
                return changeAreaMode(area, actionStr, out addInfo);
            case "RESTORE":
                return restoreArea(area, actionStr, out addInfo);
            default:
                addInfo = null;
                return false;
        }
    }


    /// <summary>
    /// Dispatches the three panel-wide commands; an unknown action fails with null text and no
    /// command.
    /// </summary>
    private bool panelControl(string actionStr, out string addInfo)
    {
        switch (actionStr)
        {
            case "SILENCE_ALL_BELLS":
                return silenceAllBells(out addInfo);
            case "CLEAR_ALL_ALERTS":
                return clearAllAlerts(out addInfo);
            case "SEND_TIME":
                return sendTime(out addInfo);
            default:
                addInfo = null;
                return false;
        }
    }

    /// <summary>
    /// Sends one control command for this zone and accepts it only when the reply lists this zone
    /// and its per-zone result is 0.
    /// </summary>
    private bool executeZoneControl(ZoneItem zone, int action, out string addInfo)
    {
        var cmd = new ZoneControl(zone.VanderbiltId, action);
        if (!executeFleXMLCommand(cmd, out ZoneControlReply reply, out addInfo))
            return false;

        var targetZone =
            reply.Results.Find((ZoneControlReply.ZoneControl r) => { return r.ZoneId == zone.VanderbiltId; });
        if (targetZone == null)
            return false;

        return analyzeResult(targetZone.Result, out addInfo);
    }

    /// <summary>
    /// Each of these three wrappers succeeds when the command exchange works and the reply's
    /// overall result is 0; the reply objects themselves are not read.
    /// </summary>
    private bool clearAllAlerts(out string addInfo)
    {
        var cmd = new ClearAllAlerts();
        return executeFleXMLCommand(cmd, out ClearAllAlertsReply reply, out addInfo);
    }

    private bool silenceAllBells(out string addInfo)
    {
        var cmd = new SilenceAllBells();
        return executeFleXMLCommand(cmd, out SilenceAllBellsReply reply, out addInfo);
    }

    private bool sendTime(out string addInfo)
    {
        var cmd = new SetClock();
        return executeFleXMLCommand(cmd, out SetClockReply reply, out addInfo);
    }


    /// <summary>
    /// Generic command exchange: serialize the command, send it through executeDataMessage, fill a
    /// new reply of type T from the response XML, then judge the reply's Result. Only
    /// InvalidReplyException is caught while filling; other exceptions reach the caller. When the
    /// result is nonzero, the method returns false but the reply stays filled, and addInfo holds
    /// the decoded error.
    /// </summary>
    private bool executeFleXMLCommand<T>(BaseCommand cmd, out T reply, out string addInfo) where T : BaseReply, new()
    {
        addInfo = null;
        reply = null;
        if (cmd == null)
        {
            _logger.LogCritical("Empty command!");
            return false;
        }

        if (!executeDataMessage(cmd.ToXElement(), out XElement resp))
        {
            _logger.LogInformation("Failed to execute command {0}", cmd);
            return false;
        }

        try
        {
            reply = new() { };
            reply.Fill(resp);
        }
        catch (InvalidReplyException ex)
        {
            _logger.LogInformation("Failed to execute {0} Ex: {1}", cmd, ex);
            return false;
        }

        return analyzeResult(reply.Result, out addInfo);
    }

    /// <summary>
    /// Handles one message the panel sent on its own. Any mismatch with the stored session,
    /// receiver id, account code, RctSeqNo or expected next SptSeqNo makes it return without a
    /// NACK, and the message is simply not acknowledged.
    /// </summary>
    private async ValueTask handlePanelMessage()
    {
        if (!readEncryptedMessage(out var encMessage))
            return;

        if (encMessage.ConnectionID != _panelData!.SessionId)
            return;

        if (!RawMessage.TryParse(_logger, encMessage,
                _encryptionData == null ? null : _encryptionData.EncryptionKey, out var rm))
            return;

        if (_panelData.RctId != rm.RctIdentifier)
            return;
        if (_panelData.SptAccountCode != rm.SptAccountCode)
            return;
        if (_panelData.RctSeqNo != rm.RctSeqNo)
            return;
        // The panel must send the stored SptSeqNo plus one, with wraparound. Example: stored 99
        // accepts 100, and stored 4294967295 accepts 0.
        if (increaseSeq(_panelData.SptSeqNo) != rm.SptSeqNo)
            return;
        if (_prevRndData.SequenceEqual(rm.Data1_4))
            return; // Пришло сообщение дубль.

        _logger.LogInformation("MessageID {0}(0x{1:X}) received", MessageID.ToString(rm.MessageId), rm.MessageId);

        // POLL, EVENT and UPDATE_ENC_KEY each acknowledge the message and advance the stored
        // SptSeqNo themselves when they succeed; other ids are only logged.
        switch (rm.MessageId)
        {
            case MessageID.POLL:
                handlePollMessage(rm);
                break;
            case MessageID.EVENT:
                handleEventMessage(rm);
                break;
            case MessageID.UPDATE_ENC_KEY:
                handleUpdateEncKeyMessage(rm);
                break;
            default:
                _logger.LogWarning("Unexpected messageId: {0}", rm.ToString());
                handleUnknownMessage(rm);
                break;
        }
    }


    /// <summary>
    /// Builds a 32-bit value from two secure random draws: the first is shifted left by two bits
    /// and the second is ORed into the low bits. A result equal to the previous one is thrown away
    /// and drawn again by recursion.
    /// </summary>
    private UInt32 generateNewRandomUint()
    {
        var rnd30 = RandomNumberGenerator.GetInt32(BEncoding.const_1_to_the_30th_power);
        UInt32 rnd30to32 = (UInt32)RandomNumberGenerator.GetInt32((int)BEncoding.const_1_to_the_2nd_power);
        var id = (UInt32)((rnd30 << 2) | (int)rnd30to32);
        if (id != _prevDataRndData)
        {
            _prevDataRndData = id;
            return id;
        }

        return generateNewRandomUint();
    }

    /// <summary>
    /// Sends one command inside a DATA message and waits for the panel's DATA_ACK. The command
    /// carries the stored SptSeqNo and the stored RctSeqNo plus one, held in newSptSeqNo, and only
    /// an ack with the request's own pair of numbers counts. Panel messages with the current
    /// RctSeqNo and the next SptSeqNo that arrive first are handled as POLL or EVENT; other
    /// numbering is logged and skipped. Example: stored RctSeqNo 41 sends 42, and after the ack 42
    /// is stored.
    /// </summary>
    private bool executeDataMessage(XElement data, out XElement response)
    {
        response = null;

        var newSptSeqNo = increaseSeq(_panelData!.RctSeqNo);
        var req = new FleXMLCommandMessage(_logger, data, _panelUsername, _panelPassword,
            _panelData.SessionId,
            (UInt32)_panelData.SptSeqNo,
            (UInt32)newSptSeqNo,
            _panelData.SptAccountCode,
            _panelData.RctId);

        _logger.LogDebug("FleXML command to write: {0}", req.Xml);

        if (!writeToPanelMessage(req, _encryptionData == null ? null : _encryptionData.EncryptionKey))
        {
            _logger.LogInformation("Failed to write DATA message. {0}", req.ToString());
            return false;
        }

        var startTime = DateTime.Now;
        // The 2-second limit is checked only after a message that was not the ack. Each read can
        // itself wait up to a second per part, so a silent panel ends the wait through a failed
        // read rather than through this check.
        const int timeoutDelay = 2000; // ms

        while (true)
        {
            if (!readEncryptedMessage(out var encMessage))
            {
                return false;
            }

            _logger.LogDebug("Encrypted message: {0}", encMessage);

            if (encMessage.ConnectionID != req.SessionId)
            {
                return false;
            }

            RawMessage rm;
            if (!RawMessage.TryParse(_logger, encMessage, _encryptionData == null ? null : _encryptionData.EncryptionKey, out rm))
            {
                return false;
            }

            if (rm.SptAccountCode != req.SptAccountCode)
            {
                return false;
            }

            if (rm.RctIdentifier != req.RctIdentifier)
            {
                return false;
            }

            _logger.LogDebug("RawMessage: {0}", rm);

            if (rm.RctSeqNo == req.RctSeqNo && rm.SptSeqNo == req.SptSeqNo)
            {
                if (rm.MessageId != MessageID.DATA_ACK)
                {
                    _logger.LogInformation("Failed to execute DATA message. Wrong MessageID received. Rec: {0}",
                        rm.MessageId);
                    return false;
                }

                // The new RctSeqNo is stored and saved as soon as the ack arrives, before the
                // reply is read, so a reply that later fails still leaves the numbers advanced.
                _panelData.RctSeqNo = newSptSeqNo;
                savePanelData();

                return readFleXMLResponse(out response);
            }

            if (rm.RctSeqNo == _panelData.RctSeqNo && rm.SptSeqNo == increaseSeq(_panelData.SptSeqNo))
            {
                if (_prevRndData.SequenceEqual(rm.Data1_4))
                {
                    return false; // Это дубль сообщения.
                }

                if (!handleRequest(rm))
                {
                    return false;
                }
            }
            else
            {
                _logger.LogInformation("Unexpected answer was received");
            }

            var ts = DateTime.Now - startTime;
            if (ts.TotalMilliseconds >= timeoutDelay)
            {
                _logger.LogInformation("Failed to execute DATA message. Timeout.");
                return false;
            }
        }
    }

    /// <summary>
    /// Waits up to five seconds for the first DATA frame of the reply, retrying failed reads until
    /// then. A message on another session, with other account or receiver ids, or without the
    /// stored RctSeqNo and the next SptSeqNo, ends the wait with false. Polls and events that come
    /// first are handled and the wait continues.
    /// </summary>
    private bool readFleXMLResponse(out XElement response)
    {
        var startTime = DateTime.Now;
        const int timeout = FLEXML_RESPONSE_TIMEOUT;

        response = null;
        while (true)
        {
            System.Threading.Thread.Sleep(1);
            if ((DateTime.Now - startTime).TotalSeconds > timeout)
            {
                return false;
            }

            if (!readEncryptedMessage(out var encMessage))
            {
                continue;
            }

            if (encMessage.ConnectionID != _panelData.SessionId)
            {
                return false;
            }

            if (!RawMessage.TryParse(_logger, encMessage, _encryptionData == null ? null : _encryptionData.EncryptionKey, out var rm))
            {
                return false;
            }

            if (rm.SptAccountCode != _panelData.SptAccountCode)
            {
                return false;
            }

            if (rm.RctIdentifier != _panelData.RctId)
            {
                return false;
            }

            if (rm.RctSeqNo != _panelData.RctSeqNo || rm.SptSeqNo != increaseSeq(_panelData.SptSeqNo))
            {
                return false;
            }

            if (rm.MessageId != MessageID.DATA)
            {
                if (!handleRequest(rm))
                    return false;

                continue;
            }

            return finishReadingDataRequest(rm, out response);
        }
    }

    /// <summary>
    /// Reassembles a reply sent as one or more DATA frames. Data1_4 of the first frame gives the
    /// total size, the first frame must have 1 in the first Data5_8 byte, and each later frame must
    /// have 0. Every frame is acknowledged with the running byte count and advances the stored
    /// SptSeqNo. Example: a total of 300 with 200 bytes per frame gives an ack of 200, then
    /// min(200, 100) = 100 more and an ack of 300, which ends the loop.
    /// </summary>
    private bool finishReadingDataRequest(RawMessage rawMessage, out XElement response)
    {
        response = null;
        if (rawMessage.Data5_8[0] != 1)
        {
            // unexpected multiple frames mode
            return false;
        }

        var messageSize = ByteUtils.ConvertArrayToUInt32(rawMessage.Data1_4, 0);
        var cpySz = (uint)System.Math.Min(rawMessage.DATA.Length, messageSize);

        // Send ACK
        var msg = new ApplicationMessageChunkAckMessage(
            _logger,
            rawMessage.ConnectionID,
            rawMessage.SptSeqNo,
            rawMessage.RctSeqNo,
            rawMessage.SptAccountCode,
            rawMessage.RctIdentifier,
            ByteUtils.ConvertUInt32ToByteArray(cpySz));

        if (!writeToPanelMessage(msg, _encryptionData == null ? null : _encryptionData.EncryptionKey))
        {
            return false;
        }

        _panelData.SptSeqNo = rawMessage.SptSeqNo;
        savePanelData();

        // Copy data to buffer
        using var buffer = new MemoryStream();
        buffer.Write(rawMessage.DATA, 0, (int)cpySz);

        var startTime = DateTime.Now;
        const int timeout = FLEXML_CHUNK_TIMEOUT; // seconds
        while (cpySz < messageSize)
        {
            System.Threading.Thread.Sleep(1);
            if ((DateTime.Now - startTime).TotalSeconds > timeout)
            {
                return false;
            }

            if (!readEncryptedMessage(out var enc))
            {
                continue;
            }

            if (!RawMessage.TryParse(_logger, enc, _encryptionData == null ? null : _encryptionData.EncryptionKey, out var rc))
            {
                return false;
            }

            // Polls and events that arrive between chunks are handled in place, and the wait goes
            // on.
            if (rc.MessageId != MessageID.DATA)
            {
                if (!handleRequest(rc))
                    return false;

                continue;
            }

            if (rc.Data5_8[0] != 0)
            {
                return false;
            }

            var maxCount = (uint)System.Math.Min(rc.DATA.Length, messageSize - cpySz);
            buffer.Write(rc.DATA, 0, (int)maxCount);
            cpySz += maxCount;

            var ack = new ApplicationMessageChunkAckMessage(
                _logger,
                rc.ConnectionID,
                rc.SptSeqNo,
                rc.RctSeqNo,
                rc.SptAccountCode,
                rc.RctIdentifier,
                ByteUtils.ConvertUInt32ToByteArray(cpySz));

            if (!writeToPanelMessage(ack, _encryptionData == null ? null : _encryptionData.EncryptionKey))
            {
                return false;
            }

            _panelData.SptSeqNo = rc.SptSeqNo;
            savePanelData();

            startTime = DateTime.Now;
        }

        // The buffer is an ASCII header that ends at the first zero byte, followed by the XML
        // body; without a zero byte the reply is rejected.
        var bf = buffer.ToArray();
        var pos = Array.IndexOf(bf, (byte)0);
        if (pos == -1)
        {
            return false;
        }

        var strXmlHdr = Encoding.ASCII.GetString(bf, 0, pos);
        _logger.LogDebug("FleXML header: {0}", strXmlHdr);

        XElement xmlHdr;
        try
        {
            xmlHdr = XElement.Parse(strXmlHdr);
        }
        catch (Exception ex)
        {
            _logger.LogInformation("Failed to parse DATA header. Ex: {0}", ex);
            return false;
        }

        int isCompressed;
        // The header must carry XML_COMPRESS as an integer, and only 0 is accepted, since
        // compressed bodies are not parsed here.
        if (!int.TryParse(xmlHdr.Attribute("XML_COMPRESS")?.Value, out isCompressed))
        {
            _logger.LogInformation("Incorrect XML_COMPRESS attribute");
            return false;
        }

        if (isCompressed != 0)
        {
            _logger.LogInformation("Cannot parse compressed XML");
            return false;
        }

        int xmlLen;
        if (!int.TryParse(xmlHdr.Attribute("XML_LEN")?.Value, out xmlLen))
        {
            _logger.LogInformation("Incorrect XML_LEN attribute");
            return false;
        }

        // XML_LEN must fit after the zero byte. Example: 300 bytes with the zero at index 40 leave
        // 300 - 40 - 1 = 259 bytes, so 259 is the largest allowed length.
        if (xmlLen < 0 || xmlLen > bf.Length - pos - 1)
        {
            _logger.LogInformation("XML_LEN attribute exceeds received data");
            return false;
        }

        // Only XML_LEN bytes are decoded; anything after them in the buffer is ignored.
        var xmlDataStr = Encoding.ASCII.GetString(bf, pos + 1, xmlLen);
        _logger.LogDebug("FleXML XML Data: {0}", xmlDataStr);

        try
        {
            response = XElement.Parse(xmlDataStr);
        }
        catch (Exception ex)
        {
            _logger.LogInformation("Failed to parse xmlData. Ex: {0}", ex.ToString());
            return false;
        }

        return true;
    }

    /// <summary>
    /// Handles a panel message that arrives while a command is in progress. Only POLL and EVENT are
    /// allowed, and anything else makes the caller abandon the command.
    /// </summary>
    private bool handleRequest(RawMessage rm)
    {
        switch (rm.MessageId)
        {
            case MessageID.POLL:
                return handlePollMessage(rm);
            case MessageID.EVENT:
                return handleEventMessage(rm).Result;
            default:
                _logger.LogInformation("Unexpected MessageID: {0}", rm.MessageId);
                return false;
        }
    }

    /// <summary>
    /// Handles a key change: the DATA holds a 4-byte key id followed by 32 key bytes. The ack is
    /// written without encryption, then the next message must decrypt with the new key and be a
    /// POLL or EVENT; only then is the new key kept and saved. If that follow-up cannot be read or
    /// decrypted, the held key is left as it was; if it is read but not handled, the held key is
    /// cleared.
    /// </summary>
    private void handleUpdateEncKeyMessage(RawMessage rm)
    {
        // Fewer than 36 decrypted bytes cannot hold both the id and the key, so the message is
        // ignored without an ack.
        if (rm.Decrypted.Length < 36)
        {
            _logger.LogWarning("Wrong data length of {0}", rm);
            return;
        }

        var encId = ByteUtils.ConvertArrayToUInt32(rm.DATA, 0);
        var encKey = new byte[32];
        Array.Copy(rm.DATA, 4, encKey, 0, encKey.Length);

        var msg = new UpdateEncryptionKeyAckMessage(_logger,
            rm.ConnectionID,
            rm.SptSeqNo,
            rm.RctSeqNo,
            rm.SptAccountCode,
            rm.RctIdentifier,
            rm.Data1_4);

        if (!writeToPanelMessage(msg, null))
        {
            return;
        }

        // The sequence number and the repeat marker are updated once the ack is written, before
        // the new key is known to work.
        _panelData.SptSeqNo = rm.SptSeqNo;
        savePanelData();
        _prevRndData = rm.Data1_4;

        if (!readEncryptedMessage(out var enc))
        {
            return;
        }

        RawMessage rc;
        if (!RawMessage.TryParse(_logger, enc, encKey, out rc))
        {
            return;
        }

        _encryptionData = new EncryptionData
        {
            EncryptionId = encId,
            EncryptionKey = encKey
        };
        if (!handleRequest(rc))
        {
            _encryptionData = null;
            return;
        }

        saveEncryptionData();
    }

    /// <summary>
    /// Performs the same header checks as handlePanelMessage, logging each mismatch, and rejects a
    /// repeat of the last accepted Data1_4; it returns true only when all checks pass.
    /// </summary>
    private bool checkRequestFromPanel(RawMessage rm)
    {
        if (rm.SptAccountCode != _panelData.SptAccountCode)
        {
            _logger.LogInformation("Wrong SptAccountCode. Rc: {0} Ex: {1}", rm.SptAccountCode,
                _panelData.SptAccountCode);
            return false;
        }

        if (rm.RctIdentifier != _panelData.RctId)
        {
            _logger.LogInformation("Wrong RctId. Rc: {0} Ex: {1}", rm.RctIdentifier, _panelData.RctId);
            return false;
        }

        if (rm.RctSeqNo != _panelData.RctSeqNo)
        {
            _logger.LogInformation("Wrong RctSeqNo. Rc: {0} Ex: {1}", rm.RctSeqNo, _panelData.RctSeqNo);
            return false;
        }

        var newSptSeqNo = increaseSeq(_panelData.SptSeqNo);
        if (rm.SptSeqNo != newSptSeqNo)
        {
            _logger.LogInformation("Wrong SptSeqNo. Rc: {0} Ex: {1}", rm.SptSeqNo, newSptSeqNo);
            return false;
        }

        if (_prevRndData.SequenceEqual(rm.Data1_4))
        {
            return false; // Не надо реагировать на дубль сообщения
        }

        return true;
    }

    private void handleUnknownMessage(RawMessage rm)
    {
    }

    /// <summary>
    /// Acknowledges a poll by echoing its header numbers and Data1_4. Only after the ack is written
    /// are the SptSeqNo, the repeat marker and the poll time updated, so a failed write leaves the
    /// poll unaccepted and the poll timer running.
    /// </summary>
    private bool handlePollMessage(RawMessage rm)
    {
        var msg = new PollAckMessage(rm.ConnectionID,
            rm.SptSeqNo,
            rm.RctSeqNo,
            rm.SptAccountCode,
            rm.RctIdentifier,
            rm.Data1_4,
            _logger);

        if (!writeToPanelMessage(msg, _encryptionData == null ? null : _encryptionData.EncryptionKey))
        {
            return false;
        }

        _panelData.SptSeqNo = rm.SptSeqNo;
        savePanelData();
        _prevRndData = rm.Data1_4;
        _lastPollTime = DateTime.Now;
        return true;
    }

    /// <summary>
    /// Parses the event XML, acknowledges it, records its numbers, then maps it to a bus event. The
    /// ack is sent before mapping, so unknown or unmatched events are still acknowledged. It
    /// returns false without an ack when the XML cannot be parsed.
    /// </summary>
    private async ValueTask<bool> handleEventMessage(RawMessage rm)
    {
        XmlMessage message;
        if (!XmlMessage.TryParse(_logger, rm, out message))
        {
            return false;
        }

        _logger.LogInformation(message.Xml.ToString());
        var msg = new EventAckMessage(_logger,
            rm.ConnectionID,
            rm.SptSeqNo,
            rm.RctSeqNo,
            rm.SptAccountCode,
            rm.RctIdentifier,
            rm.Data1_4);

        if (!writeToPanelMessage(msg, _encryptionData == null ? null : _encryptionData.EncryptionKey))
        {
            return false;
        }

        _panelData.SptSeqNo = rm.SptSeqNo;
        savePanelData();

        _prevRndData = rm.Data1_4;

        await parseEvent(message.Xml);
        return true;
    }

    /// <summary>
    /// Closes and forgets the client and stream, then reports LINK_LOST. With no client left it
    /// only repeats the state report, which updateState ignores while the state is already
    /// LINK_LOST.
    /// </summary>
    private void closeClientAndUpdateState()
    {
        if (_tcpClient != null)
        {
            try
            {
                _tcpClient.Close();
            }
            catch (Exception ex)
            {
                _logger.LogInformation("Failed to close tcpClient. Ex: {0}", ex);
            }

            _stream = null;
            _tcpClient = null;
        }

        updateState(LinkState.LINK_LOST);
    }

    /// <summary>
    /// Reads the panel's first message and picks the handshake by connection id. One fixed id is
    /// parsed without a key, 1000000000 to 1999999999 is a new connection decrypted with a stored
    /// key whose id equals the connection id, and 2000000000 to 2999999999 resumes the saved
    /// session. Example: 1500000000 goes to handleConnectionEstablishMessage, 2500000000 goes to
    /// handleReconnectMessage, and 3000000000 is refused.
    /// </summary>
    private bool connect()
    {
        _stream = _tcpClient.GetStream();

        if (!readEncryptedMessage(out var encMessage))
        {
            return false;
        }

        if (encMessage.ConnectionID == 623855820u)
        {
            // Reset message was received
            return handleConnectionId623855820(encMessage);
        }

        if (1000000000u <= encMessage.ConnectionID && encMessage.ConnectionID <= 1999999999u)
        {
            return handleConnectionEstablishMessage(encMessage);
        }

        if (2000000000u <= encMessage.ConnectionID && encMessage.ConnectionID < 3000000000u)
        {
            // Второй и следующие запросы имеют ConnectionID из промежутка 
            return handleReconnectMessage(encMessage);
        }

        _logger.LogInformation("Unknown ConnectionId {0} received", encMessage.ConnectionID);
        return false;
    }

    /// <summary>
    /// Starts a new session with an existing key. The message must decrypt with the stored key and
    /// be CONNECTION_ESTABLISH, and a zero account code is refused. A new session id and a fresh
    /// random number are sent back in the ack, which echoes Data1_4 of the session-info request.
    /// </summary>
    private bool handleConnectionEstablishMessage(EncryptedMessage encMessage)
    {
        _logger.LogInformation(">>> {0}", encMessage.ToString());
        if (_encryptionData == null || _encryptionData.EncryptionId != encMessage.ConnectionID)
        {
            _logger.LogInformation("Unknown EncryptionId: {0}", encMessage.ConnectionID);
            return false;
        }

        RawMessage rm;
        if (!RawMessage.TryParse(_logger, encMessage, _encryptionData.EncryptionKey, out rm))
        {
            return false;
        }

        if (rm.MessageId != MessageID.CONNECTION_ESTABLISH)
        {
            _logger.LogInformation("Wrong messageId. Received: {0} Expected: {1}", MessageID.ToString(rm.MessageId),
                MessageID.ToString(MessageID.CONNECTION_ESTABLISH));
            return false;
        }

        uint connId = _sessionIdGenerator.GenerateNewSessionId();
        // rctSeqNo CONST
        UInt32 rctSeqNo = rm.SptSeqNo;
        uint sptSeqNo = generateNewRandomUint();
        var sptAccount = rm.SptAccountCode;
        if (sptAccount == 0u)
        {
            _logger.LogInformation("You need to setup SPT account code first!");
            return false;
        }

        var rctId = rm.RctIdentifier;

        // SessionInfo
        if (!XmlMessage.TryParse(_logger, rm, out var sessionInfoRequest))
        {
            return false;
        }

        var connectionEstablishAckMessage = new ConnectionEstablishAckMessage(
            _logger,
            connId,
            rctSeqNo,
            sptSeqNo,
            sptAccount,
            rctId,
            sessionInfoRequest.BaseMessage.Data1_4);

        if (!writeToPanelMessage(connectionEstablishAckMessage, _encryptionData.EncryptionKey))
        {
            return false;
        }

        // Note the crossing: the random number becomes the stored RctSeqNo and the panel's number
        // becomes the stored SptSeqNo. Example: if the panel sends 100 and the draw is 12345, the
        // first command uses RctSeqNo 12346 and the next panel message must carry 101.
        _panelData = new PanelData
        {
            SessionId = connId,
            RctSeqNo = sptSeqNo,
            SptSeqNo = rctSeqNo,
            SptAccountCode = sptAccount,
            RctId = rctId,
        };

        savePanelData();
        _prevRndData = rm.Data1_4;
        return true;
    }

    /// <summary>
    /// Resumes the stored session after the link was lost. Each failed check is answered with a
    /// NACK carrying a matching error code, and the panel must send the stored RctSeqNo and the
    /// stored SptSeqNo plus one. On success the reconnect is acknowledged, and the numbers and the
    /// repeat marker advance as they do for a poll.
    /// </summary>
    private bool handleReconnectMessage(EncryptedMessage encMessage)
    {
        if (encMessage == null)
        {
            _logger.LogWarning("EncryptedMessage was Null!");
            return false;
        }

        RawMessage rm;
        if (!RawMessage.TryParse(_logger, encMessage, _encryptionData == null ? null : _encryptionData.EncryptionKey,
                out rm))
        {
            // The header could not be parsed, so the NACK built from the encrypted message carries
            // only the connection id.
            _logger.LogWarning("Bad data in request header!");
            // Надо отправить NACK с ошибкой, что формат сообщения неверен.
            sendNackMessage(encMessage, ErrorCode.BAD_DATA_IN_REQUEST_HEADER);
            return false;
        }

        if (_panelData == null)
        {
            _logger.LogWarning("Reconnect message was received. No panelData!");
            sendNackMessage(rm, ErrorCode.INVALID_SESSION_ID);
            return false;
        }

        if (_panelData.SessionId != rm.ConnectionID)
        {
            _logger.LogWarning("Wrong SessionId. Rec: {0} Exp: {1}", rm.ConnectionID, _panelData.SessionId);
            sendNackMessage(rm, ErrorCode.INVALID_SESSION_ID);
            return false;
        }

        if (_panelData.RctId != rm.RctIdentifier)
        {
            _logger.LogWarning("Wrong rctId was received. Rec: {0} Exp: {1}", rm.RctIdentifier, _panelData.RctId);
            sendNackMessage(rm, ErrorCode.BAD_DATA_IN_REQUEST_HEADER);
            return false;
        }

        if (_panelData.SptAccountCode != rm.SptAccountCode)
        {
            _logger.LogWarning("Wrong SptAccountCode was received. Rec: {0} Exp: {1}", rm.SptAccountCode,
                _panelData.SptAccountCode);
            sendNackMessage(rm, ErrorCode.INVALID_SPT_ACCOUNT_CODE);
            return false;
        }

        if (_panelData.RctSeqNo != rm.RctSeqNo)
        {
            _logger.LogWarning("Wrong RctSeqNo was received. Rec: {0} Exp: {1}", rm.RctSeqNo, _panelData.RctSeqNo);
            sendNackMessage(rm, ErrorCode.INVALID_RCT_SEQ_NO);
            return false;
        }

        if (_panelData.SptSeqNo + 1 != rm.SptSeqNo)
        {
            _logger.LogWarning("Wrong SptSeqNo was received. Rec: {0} Exp: {1}", rm.SptSeqNo, _panelData.SptSeqNo + 1);
            sendNackMessage(rm, ErrorCode.INVALID_SPT_SEQ_NO);
            return false;
        }

        var rse = new ReconnectAckMessage(_logger,
            rm.ConnectionID,
            rm.SptSeqNo,
            rm.RctSeqNo,
            rm.SptAccountCode,
            rm.RctIdentifier,
            rm.Data1_4);

        if (!writeToPanelMessage(rse, _encryptionData == null ? null : _encryptionData.EncryptionKey))
        {
            return false;
        }

        _panelData.SptSeqNo = rm.SptSeqNo;
        savePanelData();
        _prevRndData = rm.Data1_4;
        // all ok
        return true;
    }

    /// <summary>
    /// NACK for a message whose header could not be read: only the connection id and the error code
    /// go into it.
    /// </summary>
    private void sendNackMessage(EncryptedMessage encMessage, UInt32 errorCode)
    {
        var nack = new NackMessage(encMessage.ConnectionID, errorCode, _logger);
        writeToPanelMessage(nack, _encryptionData == null ? null : _encryptionData.EncryptionKey);
    }

    /// <summary>
    /// NACK that echoes the parsed header numbers and Data1_4 together with the error code.
    /// </summary>
    private void sendNackMessage(RawMessage rawMessage, UInt32 errorCode)
    {
        var nack = new NackMessage(rawMessage.ConnectionID,
            rawMessage.SptSeqNo,
            rawMessage.RctSeqNo,
            rawMessage.SptAccountCode,
            rawMessage.RctIdentifier,
            rawMessage.Data1_4,
            errorCode, _logger);
        writeToPanelMessage(nack, _encryptionData == null ? null : _encryptionData.EncryptionKey);
    }

    /// <summary>
    /// Handles CONNECTION_ESTABLISH sent with the one fixed connection id. It is parsed and
    /// acknowledged without a key, and a new session is set up as in
    /// handleConnectionEstablishMessage. Any stored key is then dropped and its file deleted, so
    /// later messages are handled without a key until an UPDATE_ENC_KEY arrives.
    /// </summary>
    private bool handleConnectionId623855820(EncryptedMessage encMessage)
    {
        _logger.LogInformation(">>> {0}", encMessage.ToString());
        RawMessage message;
        if (!RawMessage.TryParse(_logger, encMessage, null, out message))
        {
            return false;
        }

        if (message.MessageId != MessageID.CONNECTION_ESTABLISH)
        {
            _logger.LogInformation("Wrong messageId. Received: {0} Expected: {1}", MessageID.ToString(message.MessageId),
                MessageID.ToString(MessageID.CONNECTION_ESTABLISH));
            return false;
        }

        uint connId = _sessionIdGenerator.GenerateNewSessionId();
        UInt32 rctSeqNo = message.SptSeqNo; // Const
        uint sptSeqNo = generateNewRandomUint();
        var sptAccount = message.SptAccountCode;
        if (sptAccount == 0u)
        {
            _logger.LogInformation("You need to setup SPT account code first!");
            return false;
        }

        var rctId = message.RctIdentifier;

        // SessionInfo
        XmlMessage sessionInfoRequest;
        if (!XmlMessage.TryParse(_logger, message, out sessionInfoRequest))
        {
            return false;
        }

        var connectionEstablishAckMessage = new ConnectionEstablishAckMessage(
            _logger,
            connId,
            rctSeqNo,
            sptSeqNo,
            sptAccount,
            rctId,
            sessionInfoRequest.BaseMessage.Data1_4);

        if (!writeToPanelMessage(connectionEstablishAckMessage, null))
        {
            return false;
        }

        _panelData = new PanelData
        {
            SessionId = connId,
            RctSeqNo = sptSeqNo,
            SptSeqNo = rctSeqNo,
            SptAccountCode = sptAccount,
            RctId = rctId,
        };

        savePanelData();
        _encryptionData = null;
        saveEncryptionData();
        _prevRndData = message.Data1_4;
        return true;
    }

    /// <summary>
    /// Serializes the message with the given key, or without one when the key is null, and writes
    /// it in one call. Write errors are logged and give false, while errors during serializing
    /// happen outside the try and propagate.
    /// </summary>
    private bool writeToPanelMessage(ToPanelMessage tpm, byte[] encKey)
    {
        var bf = tpm.ToByteArray(encKey);

        try
        {
            _stream.Write(bf, 0, bf.Length);
            _logger.LogDebug("writeToPanelMessage: {0}", tpm.ToString());
            return true;
        }
        catch (Exception ex)
        {
            _logger.LogWarning("Failed to write message. MessageId: {0} Ex: {1}", tpm.MessageId, ex.ToString());
            return false;
        }
    }

    /// <summary>
    /// Reads one framed message: a 16-byte clear header, checked by
    /// VerifyNonEncryptedHeaderSection, which also yields the data segment length, then 48 bytes
    /// plus that length. Example: a length of 64 means 112 more bytes. Any exception, including a
    /// missing stream, gives false.
    /// </summary>
    private bool readEncryptedMessage(out EncryptedMessage message)
    {
        message = null;
        try
        {
            byte[] encMessageHeaderSlice = new byte[16];
            if (!readBytes(encMessageHeaderSlice, 0, encMessageHeaderSlice.Length))
            {
                _logger.LogDebug("Failed to read non ecrypted header section.");
                return false;
            }

            int dataSegmentLength;
            if (!EncryptedMessage.VerifyNonEncryptedHeaderSection(_logger, encMessageHeaderSlice,
                    out dataSegmentLength))
            {
                _logger.LogDebug("Failed to verifyNonEncryptedHeaderSection");
                return false;
            }

            byte[] encryptedSection
                = new byte[48 + dataSegmentLength];

            if (!readBytes(encryptedSection, 0, encryptedSection.Length))
            {
                _logger.LogDebug("Failed to read encrypted section.");
                return false;
            }

            message = new EncryptedMessage(encMessageHeaderSlice, encryptedSection, _logger);
            return true;
        }
        catch (System.Exception ex)
        {
            _logger.LogDebug("Failed to read encrypted message. Ex: {0}", ex.ToString());
            return false;
        }
    }

    /// <summary>
    /// Polls the stream until count bytes have arrived, adding partial reads at the advancing
    /// offset; the one-second limit counts from the first call, not from the last byte. Example: if
    /// 16 bytes are wanted and 10 then 6 arrive, it returns true; if only 10 arrive within the
    /// second, it returns false.
    /// </summary>
    private bool readBytes(byte[] arr, int offset, int count)
    {
        const int timeout = 1000; // ms

        var startTime = DateTime.Now;
        while (true)
        {
            if (_stream.DataAvailable)
            {
                int read = _stream.Read(arr, offset, count);
                count -= read;
                if (count == 0)
                {
                    return true;
                }

                offset += read;
            }

            Thread.Sleep(1);
            var ts = DateTime.Now - startTime;
            if (ts.TotalMilliseconds >= timeout)
            {
                _logger.LogDebug("Had to read: {0} bytes", count);
                return false;
            }
        }
    }

    /// <summary>
    /// Does nothing when the state is unchanged; otherwise it stores the state, resends the panel
    /// states and pushes the new link state to areas and zones.
    /// </summary>
    private async Task updateState(LinkState newLinkState)
    {
        if (_linkState == newLinkState)
        {
            return;
        }

        // update node's link state
        _linkState = newLinkState;
        await sendStateToIntellect();
        await updateChildLinkState(newLinkState);
    }

    /// <summary>
    /// Gives each area the link state. Each returns whether it changed and which of its zones
    /// changed, and only those get states written.
    /// </summary>
    private async Task updateChildLinkState(LinkState linkState)
    {
        foreach (var rcArea in _panelUnit.GetChildren().OfType<AreaItem>())
        {
            var (isAreaChanged, changedZones) = rcArea.UpdateLinkState(linkState);
            if (isAreaChanged)
            {
                var es = rcArea.GetActualStates();
                var states = resolveStates(rcArea, es, States.AREA);
                await sendStates(states, rcArea, CancellationToken.None);
            }

            foreach (var rcZone in changedZones)
            {
                var es = rcZone.GetActualStates();
                var states = resolveStates(rcZone, es, States.ZONE);
                await sendStates(states, rcZone, CancellationToken.None);
            }
        }
    }

    /// <summary>
    /// Builds the panel state list. Off-link, the only active state is the link state's name.
    /// On-link, any alert with a flag of 1 adds the matching ALERTS_* state, and engineer mode 1 or
    /// 2 adds ENGINEER; only when none of these apply does LINK_SET itself become the active state.
    /// Example: one alert with ALARM_FLAG 1 and mode 2 give ALERTS_ALARM and ENGINEER, without
    /// LINK_SET.
    /// </summary>
    private async Task sendStateToIntellect()
    {
        if (_linkState != LinkState.LINK_SET)
        {
            var states =
                resolveStates(_panelUnit, new List<string> { _linkState.ToString() }, States.PANEL);
            
            await sendStates(states, _panelUnit, CancellationToken.None);
            return;
        }

        List<String> VStates = new List<string>();

        var alertsAlarm = false;
        var alertsIsolated = false;
        var alertsInhibited = false;
        var alertsActive = false;
        if (_alertStatuses != null)
            _alertStatuses.ForEach(ast =>
            {
                if (ast.ALARM_FLAG == 1)
                    alertsAlarm = true;
                if (ast.ALERT_FLAG == 1)
                    alertsActive = true;
                if (ast.INHIBITED == 1)
                    alertsInhibited = true;
                if (ast.ISOLATED == 1)
                    alertsIsolated = true;
            });

        if (alertsAlarm)
            VStates.Add("ALERTS_ALARM");
        if (alertsActive)
            VStates.Add("ALERTS_ACTIVE");
        if (alertsIsolated)
            VStates.Add("ALERTS_ISOLATED");
        if (alertsInhibited)
            VStates.Add("ALERTS_INHIBITED");

        if (_engineerMode.HasValue)
        {
            switch (_engineerMode.Value)
            {
                case 2:
                case 1:
                    VStates.Add("ENGINEER");
                    break;
                default:
                    break;
            }
        }

        if (VStates.Count == 0)
            VStates.Add(_linkState.ToString());

        await sendStates(resolveStates(_panelUnit, VStates, States.PANEL), _panelUnit, default);
    }

    /// <summary>
    /// Produces one state for every name in allStates, active when the name is in activeStates. The
    /// display text is looked up under STATE_, the unit's type and the name, lowercased. The
    /// sequence is lazy, so the lookups and factory calls happen while sendStates iterates it.
    /// </summary>
    private IEnumerable<IState> resolveStates(IUnit unit,
        List<string> activeStates,
        string[] allStates)
    {
        foreach (var item in allStates)
        {
            var state = activeStates.Contains(item);

            var value = _localizer?[("STATE_" + unit.InternalType + "_" + item).ToLower()].Value ?? String.Empty;
            yield return _factory.CreateState(item, state, value, unit.Uid, item);
        }
    }

    /// <summary>
    /// Merges each state into the unit's current list, then writes the whole list to the bus once,
    /// so unchanged states are sent along with changed ones.
    /// </summary>
    private async ValueTask sendStates(IEnumerable<IState> states,
        IUnit unit,
        CancellationToken token)
    {
        foreach (var s in states)
        {
            unit.ListCurrentStates.Update(s);
        }

        await _root.DataBus.Write(unit.ListCurrentStates, token);
    }

    /// <summary>
    /// Event text is looked up under EVENT_, the unit's type and the action, lowercased; without a
    /// time, the factory overload that takes no timestamp is used.
    /// </summary>
    private IEvent createEvent(IUnit unit, string action, string description, DateTime? dateTime = default)
    {
        var eventValue = _localizer?[$"EVENT_{unit.InternalType}_{action}".ToLower()]?.Value ?? String.Empty;
        return dateTime == null
            ? _factory.CreateEvent(action, eventValue, unit.Uid, description, unit.Name)
            : _factory.CreateEvent(action, eventValue, unit.Uid, description, unit.Name, dateTime.Value);
    }

    /// <summary>
    /// Creates the event, writes it to the bus and returns it to the caller; parseEvent passes the
    /// panel timestamp as the event time.
    /// </summary>
    private async ValueTask<IEvent> sendEvent(IUnit unit,
        string action,
        string description,
        DateTime? dateTime,
        CancellationToken token)
    {
        var ev = createEvent(unit, action, description, dateTime);
        await _root.DataBus.Write(ev, token);
        return ev;
    }
}
