using System.Collections.ObjectModel;

namespace dralaria.driver.biosmart.module.api;

// The hub's messages as its JSON gateway carries them (camelCase members, enums as names), with the
// members the driver reads and writes. Values the hub may leave out are nullable.

public class Dev_grpcResponse { public Dev_grpcResponseStatus? Status { get; set; } }

public enum Dev_grpcResponseStatus { Success, Error }

public class GooglerpcStatus
{
    public int? Code { get; set; }
    public string? Message { get; set; }
}

public class Dev_grpcDeviceInfo
{
    public long? Serial { get; set; }
    public string? Host { get; set; }
    public long? Port { get; set; }
    public string? Firmware { get; set; }
}

public class Dev_grpcFindDevicesRequest
{
    public long? Timeout { get; set; }
    public Dev_grpcFindDevicesRequestType? SearchType { get; set; }
}

public enum Dev_grpcFindDevicesRequestType { Broadcast, Manual }

public class Dev_grpcFoundDeviceInfo { public ICollection<Dev_grpcDeviceInfo> Device { get; set; } = new Collection<Dev_grpcDeviceInfo>(); }

public class Dev_grpcDiagnosticsResponse { public ICollection<DiagnosticsResponseDeviceState> DeviceState { get; set; } = new Collection<DiagnosticsResponseDeviceState>(); }

public class DiagnosticsResponseDeviceState
{
    public Dev_grpcDeviceInfo? Info { get; set; }
    public bool? Connected { get; set; }
    public long? UserCount { get; set; }
    public long? BiometricsCount { get; set; }
}

public class ParameterValueUInt { public long? Value { get; set; } }

public class ParameterValueBool { public bool? Value { get; set; } }

public class ParameterValueDouble { public double? Value { get; set; } }

public class SettingsParameter
{
    public string? Id { get; set; }
    public ParameterValueUInt? ValueUint { get; set; }
    public ParameterValueBool? ValueBool { get; set; }
    public ParameterValueDouble? ValueDouble { get; set; }
}

public class Dev_grpcSettings { public ICollection<SettingsParameter> Parameter { get; set; } = new Collection<SettingsParameter>(); }

public class Dev_grpcSettingsResponse { public Dev_grpcSettings? Settings { get; set; } = new(); }

public class Dev_grpcSettingsRequest
{
    public long? Device { get; set; }
    public Dev_grpcSettings? Settings { get; set; }
}

public class Dev_grpcRelay
{
    public long? Serial { get; set; }
    public long? OpenTime { get; set; }
    public bool? WaitPass { get; set; }
}

public class Dev_grpcRelayAction
{
    public long? Uid { get; set; }
    public long? Serial { get; set; }
    public ICollection<Dev_grpcRelay> Relay { get; set; } = new Collection<Dev_grpcRelay>();
}

public enum Dev_grpcRelayControllerType { PalmJetInternal }

public class Dev_grpcRelayController : Dev_grpcRelayAction
{
    public string? Host { get; set; }
    public long? Port { get; set; }
    public Dev_grpcRelayControllerType? Type { get; set; }
}

public class Dev_grpcDate
{
    public long? Year { get; set; }
    public long? Month { get; set; }
    public long? Day { get; set; }
}

public class Dev_grpcTime
{
    public long? Hour { get; set; }
    public long? Minute { get; set; }
    public long? Second { get; set; }
}

public class Dev_grpcTimestamp
{
    public Dev_grpcDate? Date { get; set; }
    public Dev_grpcTime? Time { get; set; }
}

public class Dev_grpcMonitoringRequest { public ICollection<long> Device { get; set; } = new Collection<long>(); }

public class Dev_grpcEventData
{
    public long? Device { get; set; }
    public long? Event { get; set; }
    public long? Subject { get; set; }
    public string? Card { get; set; }
    public Dev_grpcTimestamp? Timestamp { get; set; }
}

public class Dev_grpcLogEvents { public ICollection<Dev_grpcEventData> Events { get; set; } = new Collection<Dev_grpcEventData>(); }

public class Dev_grpcCard
{
    public string? Uid { get; set; }
    public Dev_grpcDate? Start { get; set; }
    public Dev_grpcDate? Stop { get; set; }
}

public class Dev_grpcEmployee
{
    public long? Id { get; set; }
    public string? EmployeeNumber { get; set; }
    public string? FirstName { get; set; }
    public string? MiddleName { get; set; }
    public string? LastName { get; set; }
    public long? Pin { get; set; }
    public ICollection<Dev_grpcCard> Cards { get; set; } = new Collection<Dev_grpcCard>();
}

public class Dev_grpcEmployeeAccess
{
    public ICollection<string> CardUids { get; set; } = new Collection<string>();
    public bool? Biometrics { get; set; }
    public long? Device { get; set; }
    public long? Blocked { get; set; }
}

public class Dev_grpcAddEmployeeRequest
{
    public Dev_grpcEmployee? Employee { get; set; }
    public ICollection<Dev_grpcEmployeeAccess> Access { get; set; } = new Collection<Dev_grpcEmployeeAccess>();
}

public class Dev_grpcSchedule { public long? Id { get; set; } }
