/*
 * Models the nodes of a device tree: a root, a server, terminals, panels under terminals, and
 * zones. Each node is built either from live DTO data, which marks it connected, or from stored
 * unit settings through CreateFromUnit, which validates the required keys. ToSettingsDictionary
 * writes the fields back under the same keys the settings constructors read. GetStates turns the
 * stored fields into state strings, and a node that is not connected reports unknown or
 * disconnected. Equals compares the fields one by one within a single node type, so nodes of
 * different types are never equal.
 */
using dralaria.driver.lpa.module.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.lpa.module.models;

/// <summary>
/// The shared identity of every node is its display name, its own id and its parent's id. These
/// links form the tree: LPA_0 is the root, servers sit under LPA_0, and terminals and zones built
/// from DTOs sit under SERVER_0.
/// </summary>
public abstract class BaseLpaObject : IEquatable<BaseLpaObject>
{
    public string Name { get; protected set; } = string.Empty;
    public string ObjectId { get; protected set; } = string.Empty;
    public string ParentObjectId { get; protected set; } = string.Empty;

    /// <summary>
    /// DTO constructors always set this to true, and settings constructors take the caller's flag.
    /// Zone, terminal, server and root read it in GetStates, and the panel ignores it.
    /// </summary>
    protected bool _isConnected;

    /// <summary>
    /// Dispatches on the unit's InternalType string, whose values match the InternalType each
    /// subclass reports. Null settings or an unlisted type throws. When isConnected is omitted, the
    /// rebuilt node is treated as connected.
    /// </summary>
    public static BaseLpaObject CreateFromUnit(IUnit unit, bool isConnected = true)
    {
        if(unit.Settings == null)
            throw new InvalidOperationException("ISettings cannot be null");

        switch (unit.InternalType)
        {
            case "AX_LPA_ZONE":
                return new LpaZone(unit.Settings, isConnected);
            case "AX_LPA_PANEL":
                return new LpaPanel(unit.Settings, isConnected);
            case "AX_LPA_SERVER":
                return new LpaServer(unit.Settings, isConnected);
            case "AX_LPA_TERMINAL":
                return new LpaTerminal(unit.Settings, isConnected);
            case "AX_LPA":
                return new LpaRoot(unit.Settings, isConnected);
            default:
                throw new InvalidOperationException($"Not supported create object from InternalType = {unit.InternalType}");
        }
    }

    public abstract string InternalType { get; }
    public abstract string[] GetStates();
    public abstract Dictionary<string, object> ToSettingsDictionary();
    /// <summary>
    /// Each override returns false for null or for an instance of a different subclass.
    /// </summary>
    public abstract bool Equals(BaseLpaObject? other);
}

/// <summary>
/// A zone whose Members field holds comma-separated integer ids and whose IsBusy flag drives its
/// idle or busy state.
/// </summary>
public class LpaZone : BaseLpaObject
{
    public override string InternalType => "AX_LPA_ZONE";

    public string Members { get; private set; } = string.Empty;
    public int IsBusy { get; private set; }

    public LpaZone(LpaZoneDTO zoneDTO)
    {
        _isConnected = true;

        Name = zoneDTO.Name;
        Members = zoneDTO.Members;
        IsBusy = zoneDTO.IsBusy;
        ObjectId = zoneDTO.GetObjectId();
        // Zones built from live data are always attached under SERVER_0, whatever the DTO
        // contains.
        ParentObjectId = "SERVER_0";
    }

    /// <summary>
    /// A missing key falls back to an empty string or 0. The four string fields must be non-empty
    /// or the constructor throws, but IsBusy is not checked, so a missing busy flag loads as 0
    /// (idle).
    /// </summary>
    public LpaZone(ISettings settings, bool isConnected)
    {
        _isConnected = isConnected;

        Name = settings.Get<string>("param_lpa_object_name", string.Empty);
        ParentObjectId = settings.Get<string>("param_lpa_parent_object_id", string.Empty);
        ObjectId = settings.Get<string>("param_lpa_object_id", string.Empty);

        Members = settings.Get<string>("param_lpa_object_member", string.Empty);
        IsBusy = settings.Get<int>("param_lpa_object_is_busy", 0);

        if (String.IsNullOrEmpty(Name))
            throw new InvalidOperationException("Name can not be null");
        if (String.IsNullOrEmpty(ParentObjectId))
            throw new InvalidOperationException("Parent object id can not be null");
        if (String.IsNullOrEmpty(ObjectId))
            throw new InvalidOperationException("ObjectId cannot be null or empty");
        if (String.IsNullOrEmpty(Members))
            throw new InvalidOperationException("Member cannot be null or empty");
    }

    public override bool Equals(BaseLpaObject? other)
    {
        if (other == null)
            return false;

        LpaZone? otherTyped = other as LpaZone;
        if (otherTyped == null)
            return false;

        return Name == otherTyped.Name &&
        Members == otherTyped.Members &&
        IsBusy == otherTyped.IsBusy &&
        ObjectId == otherTyped.ObjectId &&
        ParentObjectId == otherTyped.ParentObjectId;
    }

    public override string[] GetStates()
    {
        if (!_isConnected)
            return new string[] { LpaStates.UNKNOWN };

        // IsBusy 0 gives idle, 1 gives busy, and any other value gives unknown. This is reached
        // only while the zone is connected.
        switch (IsBusy)
        {
            case 0: return new string[] { LpaStates.IDLE };
            case 1: return new string[] { LpaStates.BUSY };
            default: return new string[] { LpaStates.UNKNOWN };
        }
    }

    /// <summary>
    /// Splits Members on commas and converts each token. For example, "1,4,7" gives [1, 4, 7]. An
    /// empty token, as in "1,,2", or a non-numeric one makes Convert.ToInt32 throw FormatException.
    /// </summary>
    public int[] GetMembers()
    {
        string[] tokens = Members.Split(',');
        int[] numbers = new int[tokens.Length];
        for (int i = 0; i < tokens.Length; i++)
        {
            numbers[i] = Convert.ToInt32(tokens[i]);
        }
        return numbers;
    }

    /// <summary>
    /// The keys mirror the ones the settings constructor reads, plus the type tag under
    /// param_lpa_internaltype.
    /// </summary>
    public override Dictionary<string, object> ToSettingsDictionary()
    {
        return new Dictionary<string, object>
        {
            {"param_lpa_object_name", Name},
            {"param_lpa_object_member", Members},
            {"param_lpa_parent_object_id", ParentObjectId},
            {"param_lpa_object_id", ObjectId},
            {"param_lpa_object_is_busy", IsBusy},
            {"param_lpa_internaltype", InternalType}
        };
    }
}

/// <summary>
/// A panel carries only identity and has no state of its own.
/// </summary>
public class LpaPanel : BaseLpaObject
{
    public override string InternalType => "AX_LPA_PANEL";

    public LpaPanel(LpaTerminalDTO ownerTerminalDTO, LpaPanelDTO panelDTO)
    {
        _isConnected = true;

        Name = panelDTO.Name;
        // The parent link comes from the owning terminal DTO, so the panel hangs under that
        // terminal's ObjectId.
        ParentObjectId = ownerTerminalDTO.GetObjectId();
        ObjectId = panelDTO.GetObjectId();
    }

    /// <summary>
    /// Name, parent id and object id are all required, and an empty value for any of them throws.
    /// </summary>
    public LpaPanel(ISettings settings, bool isConnected)
    {
        _isConnected = isConnected;
        
        Name = settings.Get<string>("param_lpa_object_name", string.Empty);
        ParentObjectId = settings.Get<string>("param_lpa_parent_object_id", string.Empty);
        ObjectId = settings.Get<string>("param_lpa_object_id", string.Empty);

        if (String.IsNullOrEmpty(Name))
            throw new InvalidOperationException("Name can not be null");
        if (String.IsNullOrEmpty(ParentObjectId))
            throw new InvalidOperationException("Parent object id can not be null");
        if (String.IsNullOrEmpty(ObjectId))
            throw new InvalidOperationException("ObjectId cannot be null or empty");
    }

    public override bool Equals(BaseLpaObject? other)
    {
        if (other == null)
            return false;

        LpaPanel? otherTyped = other as LpaPanel;
        if (otherTyped == null)
            return false;

        return Name == otherTyped.Name &&
        ParentObjectId == otherTyped.ParentObjectId &&
        ObjectId == otherTyped.ObjectId;
    }

    /// <summary>
    /// A panel is always reported as unknown, whatever its connection flag.
    /// </summary>
    public override string[] GetStates()
    {
        return new string[] { LpaStates.UNKNOWN };
    }

    public override Dictionary<string, object> ToSettingsDictionary()
    {
        return new Dictionary<string, object>
        {
            {"param_lpa_object_name", Name},
            {"param_lpa_parent_object_id", ParentObjectId},
            {"param_lpa_object_id", ObjectId},
            {"param_lpa_internaltype", InternalType}
        };
    }
}

/// <summary>
/// A terminal whose Task string encodes its current activity and whose State number encodes its
/// client type.
/// </summary>
public class LpaTerminal : BaseLpaObject
{
    public override string InternalType => "AX_LPA_TERMINAL";

    public string Task { get; private set; } = string.Empty;
    public string IpAddress { get; private set; } = string.Empty;
    public int State { get; private set; }

    public LpaTerminal(LpaTerminalDTO terminalDTO)
    {
        _isConnected = true;

        Name = terminalDTO.Name;
        // Terminals built from live data are always attached under SERVER_0.
        ParentObjectId = "SERVER_0";
        IpAddress = terminalDTO.IP;
        ObjectId = terminalDTO.GetObjectId();
        Task = terminalDTO.Task;
        State = terminalDTO.State;
    }

    public LpaTerminal(ISettings settings, bool isConnected)
    {
        _isConnected = isConnected;
        
        Name = settings.Get<string>("param_lpa_object_name", string.Empty);
        ParentObjectId = settings.Get<string>("param_lpa_parent_object_id", string.Empty);
        ObjectId = settings.Get<string>("param_lpa_object_id", string.Empty);

        Task = settings.Get<string>("param_lpa_terminal_task", string.Empty);
        IpAddress = settings.Get<string>("param_lpa_ip_address", string.Empty);
        // -100 marks a missing key. Because the default differs from -1 (offline) and 0, a stored
        // -1 or 0 still loads while a missing state throws below.
        State = settings.Get<int>("param_lpa_object_state", -100);

        if (String.IsNullOrEmpty(Name))
            throw new InvalidOperationException("Name can not be null");
        if (String.IsNullOrEmpty(ParentObjectId))
            throw new InvalidOperationException("Parent object id can not be null");
        if (String.IsNullOrEmpty(ObjectId))
            throw new InvalidOperationException("ObjectId cannot be null or empty");
        if (String.IsNullOrEmpty(Task))
            throw new InvalidOperationException("Task cannot be null or empty");
        if (String.IsNullOrEmpty(IpAddress))
            throw new InvalidOperationException("IP cannot be null or empty");
        if (State == -100)
            throw new InvalidOperationException("State cannot be null or empty");
    }

    public bool IsConfigured()
    {
        return IpAddress != "0.0.0.0";
    }

    /// <summary>
    /// All six fields must match, so a change in Task or State alone makes two otherwise identical
    /// terminals unequal.
    /// </summary>
    public override bool Equals(BaseLpaObject? other)
    {
        if (other == null)
            return false;

        LpaTerminal? otherTyped = other as LpaTerminal;
        if (otherTyped == null)
            return false;

        return Name == otherTyped.Name &&
        ParentObjectId == otherTyped.ParentObjectId &&
        ObjectId == otherTyped.ObjectId &&
        Task == otherTyped.Task &&
        IpAddress == otherTyped.IpAddress &&
        State == otherTyped.State;
    }

    /// <summary>
    /// Returns the second '|' field as an int: Task "2|15|0|0|0" gives 15. A Task without '|' gives
    /// -1, a wrong field count throws inside tryParseTask, and a non-numeric second field makes
    /// Convert.ToInt32 throw.
    /// </summary>
    public int GetTargetTaskId()
    {
        if(tryParseTask(out string[] values))
            return Convert.ToInt32(values[1]);
        else
            return -1;
    }

    /// <summary>
    /// Returns two or three states. With a '|' Task it adds the activity state from field 0 and the
    /// mode from field 2; a Task of "0" adds idle; then the client type from State is always
    /// appended. Example: Task "2|15|1|0|0" with State 0 gives broadcast, initiator and XC
    /// terminal. A disconnected terminal returns only unknown.
    /// </summary>
    public override string[] GetStates()
    {
        if (!_isConnected)
            return new string[] { LpaStates.UNKNOWN };

        List<string> states = new List<string>();

        if (tryParseTask(out string[] values))
        {
            states.Add(getActivityState(values[0]));
            states.Add(getTransceiverMode(values[2]));
        }
        else if (Task == "0")
        {
            states.Add(LpaStates.IDLE);
        }
        else
        {
            // Any Task other than "0" that has no '|' is treated as corrupt and throws, rather
            // than yielding a state.
            throw new InvalidOperationException($"Incorrect value of Task field. Value of Task = {Task}");
        }

        states.Add(getClientType(State));

        return states.ToArray();
    }

    /// <summary>
    /// Метод проверяет форматир. Если true, то в out будет массив из значений
    /// Д-р: X1|X2|X3|X4|X5|X6
    /// </summary>
    private bool tryParseTask(out string[] xValues)
    {
        // On a false result xValues stays null, and callers index it only after a true result.
        xValues = null;
        if (Task.Contains('|')) // Д-р: 2|1|0|0|0
        {
            xValues = Task.Split('|');
            // Accepting only five or six fields guarantees that indexes 0 to 2 exist for GetStates
            // and GetTargetTaskId. Any other count throws instead of returning false.
            if (xValues.Length != 6 && xValues.Length != 5)
                throw new InvalidOperationException($"Invalid format of Task field. Value of Task = {Task}");
            return true;
        }
        return false;
    }

    /// <summary>
    /// The first Task field selects intercom, monitor, broadcast or conference. Any other text
    /// gives unknown.
    /// </summary>
    private string getActivityState(string X1)
    {
        switch (X1)
        {
            case "0": return LpaStates.INTERCOM;
            case "1": return LpaStates.MONITOR;
            case "2": return LpaStates.BROADCAST;
            case "3": return LpaStates.CONFERENCE;

            default: return LpaStates.UNKNOWN;
        }
    }

    /// <summary>
    /// The third Task field is "0" for receiver and "1" for initiator, and anything else gives
    /// unknown.
    /// </summary>
    private string getTransceiverMode(string X3)
    {
        switch (X3)
        {
            case "0": return LpaStates.RECEIVER;
            case "1": return LpaStates.INITIATOR;
            default: return LpaStates.UNKNOWN;
        }
    }

    /// <summary>
    /// -1 means offline, 0 to 6 map to client kinds, and any other number gives unknown.
    /// </summary>
    private string getClientType(int clientTypeValue)
    {
        switch (clientTypeValue)
        {
            case -1: return LpaStates.OFFLINE;
            case 0: return LpaStates.XC_TERMINAL;
            case 1: return LpaStates.NAS_TERMINAL;
            case 2: return LpaStates.SIP_TERMINAL;
            case 3: return LpaStates.ANDROID_APP;
            case 4: return LpaStates.IOS_APP;
            case 5: return LpaStates.WINDOWS_APP;
            case 6: return LpaStates.TS_PICKUP_TERMINAL;

            default: return LpaStates.UNKNOWN;
        }
    }

    /// <summary>
    /// State is written as an int, so reloading through the settings constructor restores it unless
    /// it was -100.
    /// </summary>
    public override Dictionary<string, object> ToSettingsDictionary()
    {
        return new Dictionary<string, object>
        {
            {"param_lpa_object_name", Name},
            {"param_lpa_parent_object_id", ParentObjectId},
            {"param_lpa_ip_address", IpAddress},
            {"param_lpa_object_id", ObjectId},
            {"param_lpa_terminal_task", Task},
            {"param_lpa_object_state", State},
            {"param_lpa_internaltype", InternalType}
        };
    }
}

/// <summary>
/// The server node, carrying SIP, NAS and SDK version strings alongside its identity.
/// </summary>
public class LpaServer : BaseLpaObject
{
    public override string InternalType => "AX_LPA_SERVER";

    public string SipVersion { get; private set; }
    public string NasVersion { get; private set; }
    public string SdkVersion { get; private set; }

    public LpaServer(LpaServerDTO serverDTO)
    {
        _isConnected = true;

        // Live servers get a fixed name and hang directly under the root id LPA_0.
        Name = "Server";
        ParentObjectId = "LPA_0";
        ObjectId = serverDTO.GetObjectId();
        SipVersion = serverDTO.SipVersion;
        NasVersion = serverDTO.NasVersion;
        SdkVersion = serverDTO.SdkVersion;
    }

    public LpaServer(ISettings settings, bool isConnected)
    {
        _isConnected = isConnected;

        Name = settings.Get<string>("param_lpa_object_name", string.Empty);
        ParentObjectId = settings.Get<string>("param_lpa_parent_object_id", string.Empty);
        ObjectId = settings.Get<string>("param_lpa_object_id", string.Empty);

        SipVersion = settings.Get<string>("param_sip_version", string.Empty);
        SdkVersion = settings.Get<string>("param_sdk_version", string.Empty);
        NasVersion = settings.Get<string>("param_nas_version", string.Empty);

        // All six strings, including the three versions, are required when loading from settings,
        // and an empty value throws.
        if (String.IsNullOrEmpty(Name))
            throw new InvalidOperationException("Name can not be null");
        if (String.IsNullOrEmpty(ParentObjectId))
            throw new InvalidOperationException("Parent object id can not be null");
        if (String.IsNullOrEmpty(ObjectId))
            throw new InvalidOperationException("ObjectId cannot be null or empty");

        if (String.IsNullOrEmpty(SipVersion))
            throw new InvalidOperationException("SipVersion can not be null");
        if (String.IsNullOrEmpty(SdkVersion))
            throw new InvalidOperationException("SdkVersion can not be null");
        if (String.IsNullOrEmpty(NasVersion))
            throw new InvalidOperationException("NasVersion can not be null");
    }

    /// <summary>
    /// The state depends only on the connection flag: connected or disconnected.
    /// </summary>
    public override string[] GetStates()
    {
        if (!_isConnected)
            return new string[] { LpaStates.DISCONNECTED };

        return new string[] { LpaStates.CONNECTED };
    }

    public override Dictionary<string, object> ToSettingsDictionary()
    {
        // The parent is written as the literal "LPA_0" rather than ParentObjectId, so a server
        // loaded with another parent id is saved back under LPA_0.
        return new Dictionary<string, object>
        {
            {"param_lpa_object_name", Name},
            {"param_lpa_parent_object_id", "LPA_0"},
            {"param_lpa_object_id", ObjectId},
            {"param_sip_version", SipVersion},
            {"param_nas_version", NasVersion},
            {"param_sdk_version", SdkVersion},
            {"param_lpa_internaltype", InternalType}
        };
    }

    public override bool Equals(BaseLpaObject? other)
    {
        if (other == null)
            return false;

        LpaServer? otherTyped = other as LpaServer;
        if (otherTyped == null)
            return false;

        return Name == otherTyped.Name &&
        ParentObjectId == otherTyped.ParentObjectId &&
        ObjectId == otherTyped.ObjectId &&
        SipVersion == otherTyped.SipVersion &&
        SdkVersion == otherTyped.SdkVersion &&
        NasVersion == otherTyped.NasVersion;
    }
}

/// <summary>
/// The tree root, with fixed name "Lpa", id LPA_0 and an empty parent. The settings argument is not
/// read, so only the connection flag comes from the caller.
/// </summary>
public class LpaRoot : BaseLpaObject
{
    public override string InternalType => "AX_LPA";

    public LpaRoot(ISettings settings, bool isConnected)
    {
        _isConnected = isConnected;

        Name = "Lpa";
        ParentObjectId = string.Empty;
        ObjectId = "LPA_0";
    }

    /// <summary>
    /// Every root has the same fixed fields, so any two roots compare equal regardless of
    /// connection state.
    /// </summary>
    public override bool Equals(BaseLpaObject? other)
    {
        if (other == null)
            return false;
        else
            return other is LpaRoot;
    }

    public override string[] GetStates()
    {
        if (!_isConnected)
            return new string[] { LpaStates.DISCONNECTED };

        return new string[] { LpaStates.CONNECTED };
    }

    public override Dictionary<string, object> ToSettingsDictionary()
    {
        return new Dictionary<string, object>
        {
            {"param_lpa_object_name", Name},
            {"param_lpa_parent_object_id", String.Empty},
            {"param_lpa_object_id", ObjectId},
            {"param_lpa_internaltype", InternalType}
        };
    }
}
