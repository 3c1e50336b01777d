/*
 * Wraps one gRPC channel to a server and exposes its network, data and network-configuration
 * services as async methods. Each method builds a request, sends it with the stored authorization
 * headers and unwraps the response value or list. Callers must run InitializeGrpc first, which
 * opens the channel and creates the service clients, then ConnectToServer, which stores the Basic
 * authorization metadata and the connection id that later calls reuse. Read methods go through the
 * data service, add, save and remove methods through the network-configuration service, and
 * CallCommand through the network service. Each method checks that its service client exists and
 * throws InvalidOperationException otherwise.
 */
#pragma warning disable CS8618
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.grpc.dataservicecore;
using dralaria.driver.beltano.grpc.monitoringservicecore;
using dralaria.driver.beltano.grpc.networkservicecore;
using dralaria.driver.beltano.module.extensions;
using Grpc.Core;
using Grpc.Net.Client;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.beltano.module.client;

/// <summary>
/// Holds mutable connection state, so one instance serves one server session; calling
/// InitializeGrpc again replaces the channel and the clients built on it.
/// </summary>
public class BeltanoClient : IBeltanoClient, IDisposable
{
    /// <summary>
    /// The service clients stay null until InitializeGrpc has connected the channel; every method
    /// that uses one checks it for null first.
    /// </summary>
    private ILDataService.ILDataServiceClient? _dataService;
    private ILNetworkConfigurationService.ILNetworkConfigurationServiceClient? _networkConfigurationService;
    private ILDataServerMonitoringService.ILDataServerMonitoringServiceClient? _serverMonitoringService;
    private ILNetworkService.ILNetworkServiceClient? _networkService;

    /// <summary>
    /// The single channel that all service clients share; InitializeGrpc replaces and disposes it,
    /// and Dispose disposes it.
    /// </summary>
    private GrpcChannel? _grpcChannel;
    private Metadata _metadata;
    /// <summary>
    /// Connection id issued by the server in ConnectToServer, stored as the common Uuid type;
    /// CallCommand refuses to run while it is null.
    /// </summary>
    private Uuid? _connectionId;
    private readonly ILogger _logger;

    public BeltanoClient(ILogger<BeltanoClient> logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Builds an HTTPS channel to address:port, waits for it to connect within timeoutMs, then
    /// creates the network, data and network-configuration clients on it.
    /// </summary>
    public async Task InitializeGrpc(string address, ushort port, bool validateCertificate, int timeoutMs, CancellationToken token)
    {
        // Whitespace-only addresses are rejected along with null and empty ones, before any
        // existing channel is touched.
        if (string.IsNullOrWhiteSpace(address))
        {
            throw new ArgumentException("Server address can not be null or empty");
        }

        var url = $"https://{address}:{port}";

        // When validateCertificate is true the callback is null and the handler's default
        // certificate check applies; when false the callback returns true for every certificate.
        // Multiple HTTP/2 connections let calls spread past one connection's stream limit. The 10
        // second connect timeout bounds each socket attempt separately from timeoutMs, and pooled
        // connections are recycled after 5 minutes.
        var handler = new SocketsHttpHandler
        {
            SslOptions = new SslClientAuthenticationOptions
            {
                RemoteCertificateValidationCallback = validateCertificate
                    ? null
                    : (sender, certificate, chain, sslPolicyErrors) => true
            },
            EnableMultipleHttp2Connections = true,
            ConnectTimeout = TimeSpan.FromSeconds(10),
            PooledConnectionLifetime = TimeSpan.FromMinutes(5)
        };

        // An earlier channel is shut down and disposed before it is replaced, so re-initializing
        // does not leave the old connection open.
        if (_grpcChannel != null)
        {
            await _grpcChannel.ShutdownAsync();
            _grpcChannel.Dispose();
        }

        // Both message size limits are raised to 1024 * 1024 * 100 = 104,857,600 bytes.
        _grpcChannel = GrpcChannel.ForAddress(url, new GrpcChannelOptions
        {
            HttpHandler = handler,
            MaxReceiveMessageSize = 1024 * 1024 * 100, // 100M
            MaxSendMessageSize = 1024 * 1024 * 100 // 100M
        });

        using CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        // The linked source cancels either when the caller's token does or after timeoutMs; for
        // example, 5000 cancels the connect attempt 5 seconds in.
        cts.CancelAfter(timeoutMs);

        try
        {
            // ConnectAsync makes the connection now instead of on the first call, so an
            // unreachable server is reported here.
            await _grpcChannel.ConnectAsync(cts.Token);
        }
        catch (OperationCanceledException) when (!token.IsCancellationRequested)
        {
            // The filter tells the two cancel sources apart: only a timeout becomes a
            // TimeoutException, while a cancellation by the caller propagates as
            // OperationCanceledException.
            throw new TimeoutException($"Connect to grpc with IP = {address} timeout = {timeoutMs}");
        }

        // The clients are created only after the connect succeeds; an exception above leaves the
        // previous field values in place.
        _networkService = new ILNetworkService.ILNetworkServiceClient(_grpcChannel);
        _dataService = new ILDataService.ILDataServiceClient(_grpcChannel);
        _networkConfigurationService = new ILNetworkConfigurationService.ILNetworkConfigurationServiceClient(_grpcChannel);
    }

    /// <summary>
    /// Second step of the session: stores the authorization metadata and asks the server for a
    /// connection id, which CallCommand needs.
    /// </summary>
    public async Task ConnectToServer(string login, string password, CancellationToken token)
    {
        if (_networkService == null)
        {
            throw new InvalidOperationException("_networkService can not be null");
        }

        // The metadata is assigned before the call, so it stays set for later requests even if
        // ConnectAsync throws.
        _metadata = createMetadata(login, password);

        var connResponse = await _networkService.ConnectAsync(new ConnectRequest(), _metadata,
            cancellationToken: token);

        // A response without an Id would leave CallCommand unusable, so it is turned into an
        // exception instead of storing null.
        if (connResponse.Id == null)
        {
            throw new InvalidOperationException("ConnectResponse.Id cannot be null or empty");
        }
        // Converted to the common Uuid type for storage; CallCommand converts it back with
        // ToMainUuid.
        _connectionId = connResponse.Id.ToCommonUuid();
    }

    /// <summary>
    /// Returns every net the server lists, copied from the repeated field into a new array; an
    /// empty list gives an empty array.
    /// </summary>
    public async Task<LNetInfo[]?> GetNets(CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response =
            await _dataService.GetAllNetsAsync(new GetAllNetsRequest(), _metadata, cancellationToken: token);

        return response.Values.ToArray();
    }

    /// <summary>
    /// Lists the servers of the one net identified by netUuid.
    /// </summary>
    public async Task<LServerInfo[]?> GetServers(Uuid netUuid, CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response = await _dataService.GetNetServersAsync(new GetNetServersRequest { Id = netUuid },
            _metadata, cancellationToken: token);

        return response.Values.ToArray();
    }


    /// <summary>
    /// Reads the server variable named version.
    /// </summary>
    public async Task<string> GetVersionOfServer(CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response = await _dataService.GetVariableAsync(new GetVariableRequest
            {
                Name = new NullableString { Val = "version" }
            }, _metadata,
            cancellationToken: token);

        // The string sits under three levels of wrapping: the response value, its Value, then the
        // nullable string's Val.
        return response.Value.Value.Val;
    }

    /// <summary>
    /// Returns the most recent log entry for the given subject type.
    /// </summary>
    public async Task<LogData> GetLastEvent(LogSubjectType logSubjectType, CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response = await _dataService.GetLastEventAsync(new GetLastEventRequest
        {
            SubjectType = logSubjectType
        }, _metadata, cancellationToken: token);

        return response.Value;
    }

    /// <summary>
    /// Requests the first page of up to 1000 log entries starting at fromMessageId.
    /// </summary>
    public async Task<LogData> GetEvents(long fromMessageId, CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        // The date range spans DateTime.MinValue to DateTime.MaxValue marked as UTC, because
        // Timestamp.FromDateTime accepts only UTC values. Together with the None sort and subject
        // options, this leaves the message id as the only filter.
        var response = await _dataService.GetEventsAsync(new GetEventsRequest
        {
            FromMessageId = fromMessageId,
            FromDateTime = Timestamp.FromDateTime(DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc)),
            ToDateTime = Timestamp.FromDateTime(DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc)),
            PageNumber = 0,
            PageSize = 1000,
            SortedColumn = LogMessageSortedColumn.None,
            SortOrder = SortOrder.None,
            SubjectType = LogSubjectType.None
        }, _metadata, cancellationToken: token);

        return response.Value;
    }

    /// <summary>
    /// Builds an HTTP Basic authorization header: login and password joined by a colon, encoded as
    /// UTF-8, then as Base64. For example, login a and password b give a:b and the header value
    /// Basic YTpi.
    /// </summary>
    private Metadata createMetadata(string login, string password)
    {
        var userAndPass = $"{login}:{password}";
        var base64Credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(userAndPass));
        var metadata = new Metadata { { "authorization", $"Basic {base64Credentials}" } };
        return metadata;
    }

    /// <summary>
    /// Returns full info for every driver on one server.
    /// </summary>
    public async Task<LDriverFullInfo[]> GetServerDrivers(Uuid serverUuid, CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response = await _dataService.GetServerDriversFullInfoAsync(new GetServerDriversFullInfoRequest()
        {
            ServerId = serverUuid
        }, _metadata, cancellationToken: token);

        return response.Values.ToArray() ?? [];
    }

    /// <summary>
    /// Creates a non-guest employee group named groupName and returns the created group.
    /// </summary>
    public async Task<AcsEmployeeGroup> AddAcsEmployeeGroup(string groupName, CancellationToken token)
    {
        if (_networkConfigurationService == null)
        {
            throw new InvalidOperationException("_networkConfigurationService can not be null");
        }

        var response =
            await _networkConfigurationService.AddAcsEmployeeGroupAsync(
                new AddAcsEmployeeGroupRequest { Name = groupName, IsGuestGroup = false }, _metadata,
                cancellationToken: token);

        return response.Value;
    }

    /// <summary>
    /// Lists all employee groups.
    /// </summary>
    public async Task<AcsEmployeeGroup[]> GetAcsEmployeeGroups(CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response =
            await _dataService.GetAcsEmployeeGroupsAsync(new GetAcsEmployeeGroupsRequest(), _metadata, cancellationToken: token);

        return response.Values.ToArray();
    }
    /// <summary>
    /// Sends a request with no fields set and returns the group carried in the response.
    /// </summary>
    public async Task<AcsEmployeeGroup> GetAcsEmployeeGroup(CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response =
            await _dataService.GetAcsEmployeeGroupAsync(new GetAcsEmployeeGroupRequest(), _metadata, cancellationToken: token);

        return response.Value;
    }

    /// <summary>
    /// Adds an employee with the given data to the group groupUuid and returns the new employee's
    /// id.
    /// </summary>
    public async Task<Uuid> AddAcsEmployee(Uuid groupUuid, AcsEmployeeSaveData employeeData, CancellationToken token)
    {
        if (_networkConfigurationService == null)
        {
            throw new InvalidOperationException("_networkConfigurationService can not be null");
        }

        var response = await _networkConfigurationService.AddAcsEmployeeAsync(new AddAcsEmployeeRequest
        {
            EmployeeGroupId = groupUuid,
            Data = employeeData
        }, _metadata, cancellationToken: token);
        
        return response.Value.Id;
    }
    /// <summary>
    /// Deletes one employee by id; nothing is returned.
    /// </summary>
    public async Task RemoveAcsEmployee(Uuid employeeUuid, CancellationToken token)
    {
        if (_networkConfigurationService == null)
        {
            throw new InvalidOperationException("_networkConfigurationService can not be null");
        }

        await _networkConfigurationService.RemoveAcsEmployeeAsync(new RemoveAcsEmployeeRequest
        {
            Id = employeeUuid
        }, _metadata, cancellationToken: token);
    }

    /// <summary>
    /// Assigns a key at index number 0 to the employee and returns the employee id carried in the
    /// response.
    /// </summary>
    public async Task<Uuid> AssignAcsKeyForEmployee(Uuid employeeUuid, AcsKeySaveData data, CancellationToken token)
    {
        if (_networkConfigurationService == null)
        {
            throw new InvalidOperationException("_networkConfigurationService can not be null");
        }

        var response = await _networkConfigurationService.AssignAcsKeyForEmployeeAsync(
            new AssignAcsKeyForEmployeeRequest
            {
                EmployeeId = employeeUuid,
                IndexNumber = 0,
                KeyData = data
            }, _metadata, cancellationToken: token);

        return response.Value.AcsEmployeeId.Id;
    }

    /// <summary>
    /// Weeks are added to the repeated field after construction because protobuf repeated fields
    /// have no setter. The id is read from the response's Base part.
    /// </summary>
    public async Task<Uuid> AddAcsWeekSchedule(string name, AcsWeekSlim[] weeks, CancellationToken token)
    {
        if (_networkConfigurationService == null)
        {
            throw new InvalidOperationException("_networkConfigurationService can not be null");
        }

        var request = new AddAcsWeekScheduleRequest { Name = name };
        request.Weeks.AddRange(weeks);

        var response = await _networkConfigurationService.AddAcsWeekScheduleAsync(request, _metadata,
            cancellationToken: token);

        return response.Value.Base.ID;
    }

    /// <summary>
    /// Creates an access level that holds only a name, with all other save data fields unset, and
    /// returns its id.
    /// </summary>
    public async Task<Uuid> AddAcsAccessLevel(string name, CancellationToken token)
    {
        if (_networkConfigurationService == null)
        {
            throw new InvalidOperationException("_networkConfigurationService can not be null");
        }

        var response = await _networkConfigurationService.AddAcsAccessLevelAsync(
            new AddAcsAccessLevelRequest { Data = new AcsAccessLevelSaveData { Name = name } }, _metadata,
            cancellationToken: token);

        return response.Value.Id;
    }

    /// <summary>
    /// Creates an access point that links an access level with a driver and returns the new point's
    /// id.
    /// </summary>
    public async Task<Uuid> AddAcsAccessPoint(Uuid accessLevelUuid, Uuid driverUuid,
        AcsAccessPointSaveData data, CancellationToken token)
    {
        if (_networkConfigurationService == null)
        {
            throw new InvalidOperationException("_networkConfigurationService can not be null");
        }

        var response = await _networkConfigurationService.AddAcsAccessPointAsync(new AddAcsAccessPointRequest
        {
            AcsAccessLevelId = accessLevelUuid,
            AcsAccessPointDriverId = driverUuid,
            Data = data
        }, _metadata, cancellationToken: token);

        return response.Value.Id;
    }

    /// <summary>
    /// Creates a day schedule from the given intervals; like AddAcsWeekSchedule, it returns the id
    /// from the response's Base part.
    /// </summary>
    public async Task<Uuid> AddAcsDaySchedule(string name, RGDayIntervals intervals, CancellationToken token)
    {
        if (_networkConfigurationService == null)
        {
            throw new InvalidOperationException("_networkConfigurationService can not be null");
        }

        var response = await _networkConfigurationService.AddAcsDayScheduleAsync(new AddAcsDayScheduleRequest
        {
            Name = name,
            DayIntervals = intervals
        }, _metadata, cancellationToken: token);

        return response.Value.Base.ID;
    }

    /// <summary>
    /// Lists all access levels in slim form.
    /// </summary>
    public async Task<AcsAccessLevelSlimInfo[]> GetAllAccessLevels(CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response =
            await _dataService.GetAcsAccessLevelsSlimInfoAsync(new GetAcsAccessLevelsSlimInfoRequest(), _metadata,
                cancellationToken: token);
        return response.Values.ToArray();
    }

    /// <summary>
    /// Lists short info for the employees assigned to one access level.
    /// </summary>
    public async Task<EmployeeShortInfo[]> GetEmployeesByAccessLevelId(Uuid accessLevelUuid, CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response =
            await _dataService.GetEmployeesByAccessLevelAsync(
                new GetEmployeesByAccessLevelRequest { AccessLevelId = accessLevelUuid }, _metadata,
                cancellationToken: token);

        return response.Values.ToArray();
    }

    /// <summary>
    /// Detaches all the given access levels from one employee in a single request; an empty array
    /// sends an empty id list.
    /// </summary>
    public async Task RemoveAccessLevelsFromEmployee(Uuid employeeUuid, Uuid[] accessLevelsUuids,
        CancellationToken token)
    {
        if (_networkConfigurationService == null)
        {
            throw new InvalidOperationException("_networkConfigurationService can not be null");
        }

        var request = new RemoveAccessLevelFromEmployeeRequest
        {
            EmployeeId = employeeUuid
        };
        request.AccessLevelIds.AddRange(accessLevelsUuids);

        await _networkConfigurationService.RemoveAccessLevelFromEmployeeAsync(request, _metadata,
            cancellationToken: token);
    }

    /// <summary>
    /// Removes an access level, sending the access point ids in the same request.
    /// </summary>
    public async Task RemoveAcsAccessLevel(Uuid accessLevelUuid, Uuid[] accessPointsUuids, CancellationToken token)
    {
        if (_networkConfigurationService == null)
        {
            throw new InvalidOperationException("_networkConfigurationService can not be null");
        }

        var request = new RemoveAcsAccessLevelRequest
        {
            Id = accessLevelUuid
        };
        request.AccessPointIds.AddRange(accessPointsUuids);

        await _networkConfigurationService.RemoveAcsAccessLevelAsync(request, _metadata,
            cancellationToken: token);
    }

    /// <summary>
    /// Lists the access points that belong to one access level.
    /// </summary>
    public async Task<AcsAccessPointSlimInfo[]> GetAcsAccessPoints(Uuid accessLevelUuid, CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response = await _dataService.GetAcsAccessPointsAsync(new GetAcsAccessPointsRequest
        {
            AccessLevelId = accessLevelUuid
        }, _metadata, cancellationToken: token);

        return response.Values.ToArray();
    }

    /// <summary>
    /// Deletes one access point by id.
    /// </summary>
    public async Task RemoveAcsAccessPoint(Uuid accessPointUuid, CancellationToken token)
    {
        if (_networkConfigurationService == null)
        {
            throw new InvalidOperationException("_networkConfigurationService can not be null");
        }

        await _networkConfigurationService.RemoveAcsAccessPointAsync(new RemoveAcsAccessPointRequest
        {
            Id = accessPointUuid
        }, _metadata, cancellationToken: token);
    }

    /// <summary>
    /// Lists the employees in one group.
    /// </summary>
    public async Task<AcsEmployeeSlim[]> GetAcsEmployeesByGroup(Uuid groupUuid, CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response = await _dataService.GetAcsEmployeesByGroupAsync(new GetAcsEmployeesByGroupRequest
        {
            GroupId = groupUuid
        }, _metadata, cancellationToken: token);
        
        return response.Values.ToArray();
    }

    /// <summary>
    /// Lists the access point drivers known to the server.
    /// </summary>
    public async Task<AcsAccessPointDriverInfo[]> GetAcsAccessPointDrivers(CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response =
            await _dataService.GetAcsAccessPointDriversAsync(new GetAcsAccessPointDriversRequest(), _metadata,
                cancellationToken: token);

        return response.Values.ToArray();
    }

    /// <summary>
    /// Lists all day schedules.
    /// </summary>
    public async Task<AcsDaySchedule[]> GetAcsDaySchedules(CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response =
            await _dataService.GetAcsDaySchedulesAsync(new GetAcsDaySchedulesRequest(), _metadata,
                cancellationToken: token);

        return response.Values.ToArray();
    }

    /// <summary>
    /// Lists all week schedules in full form.
    /// </summary>
    public async Task<AcsWeekScheduleFull[]> GetAcsWeekFullSchedules(CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response =
            await _dataService.GetAcsWeekFullSchedulesAsync(new GetAcsWeekFullSchedulesRequest(), _metadata,
                cancellationToken: token);

        return response.Values.ToArray();
    }

    /// <summary>
    /// A single removal call for schedules that takes only an id.
    /// </summary>
    public async Task RemoveAcsSchedule(Uuid scheduleUuid, CancellationToken token)
    {
        if (_networkConfigurationService == null)
        {
            throw new InvalidOperationException("_networkConfigurationService can not be null");
        }

        await _networkConfigurationService.RemoveAcsScheduleAsync(new RemoveAcsScheduleRequest
        {
            Id = scheduleUuid
        }, _metadata, cancellationToken: token);
    }

    /// <summary>
    /// Lists all multi-day schedules.
    /// </summary>
    public async Task<AcsMultiDaySchedule[]> GetAcsMultiDaySchedules(CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response =
            await _dataService.GetAcsMultiDaySchedulesAsync(new GetAcsMultiDaySchedulesRequest(), _metadata,
                cancellationToken: token);

        return response.Values.ToArray();
    }

    /// <summary>
    /// Deletes an employee group by id.
    /// </summary>
    public async Task RemoveAcsEmployeeGroup(Uuid groupUuid, CancellationToken token)
    {
        if (_networkConfigurationService == null)
        {
            throw new InvalidOperationException("_networkConfigurationService can not be null");
        }

        await _networkConfigurationService.RemoveAcsEmployeeGroupAsync(new RemoveAcsEmployeeGroupRequest
        {
            Id = groupUuid
        }, _metadata, cancellationToken: token);
    }

    /// <summary>
    /// Disposes the channel if InitializeGrpc created one.
    /// </summary>
    public void Dispose()
    {
        _grpcChannel?.Dispose();
    }

    /// <summary>
    /// Runs a named method on a device through the network service, tagged with the connection id
    /// from ConnectToServer.
    /// </summary>
    public async Task<ProcessResponse> CallCommand(Uuid deviceUuid, string? methodName,
        string?[]? methodArgs, CancellationToken token)
    {
        if (_connectionId == null)
        {
            throw new InvalidOperationException("_connectionId cannot be null");
        }

        // Both ids are converted with ToMainUuid, and the method name is wrapped in the grpc.main
        // NullableString, because these request types come from that namespace rather than from
        // common.
        var request = new ProcessRequest
        {
            ConnectionId = _connectionId.ToMainUuid(),
            Operation = new Operation
            {
                UserId = null,
                DeviceId = deviceUuid.ToMainUuid(),
                MethodName = new dralaria.driver.beltano.grpc.main.NullableString { Val = methodName }
            }
        };

        // Null or empty methodArgs add nothing. Otherwise each argument becomes one
        // NullableString, in order; for example, ["1","on"] yields two entries.
        if (methodArgs is { Length: > 0 })
        {
            var methodNames =
                methodArgs.Select(x => new dralaria.driver.beltano.grpc.main.NullableString { Val = x });

            request.Operation.MethodArgs.AddRange(methodNames);
        }

        if (_networkService == null)
        {
            throw new InvalidOperationException("_networkService can not be null");
        }

        // The whole ProcessResponse is returned without inspection, so callers read any result or
        // error fields themselves.
        var response = await _networkService.ProcessAsync(request, _metadata, cancellationToken: token);

        return response;
    }

    /// <summary>
    /// Fetches full info for one driver.
    /// </summary>
    public async Task<LDriverFullInfo> GetDriver(Uuid driverUuid, CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response = await _dataService.GetDriverAsync(new GetDriverRequest()
        {
            DriverId = driverUuid
        }, _metadata, cancellationToken: token);

        return response.Value;
    }

    /// <summary>
    /// Overwrites the stored data of an existing access level.
    /// </summary>
    public async Task SaveAcsAccessLevel(Uuid levelUuid, AcsAccessLevelSaveData data, CancellationToken token)
    {
        if (_networkConfigurationService == null)
        {
            throw new InvalidOperationException("_networkConfigurationService can not be null");
        }

        await _networkConfigurationService.SaveAcsAccessLevelAsync(new SaveAcsAccessLevelRequest()
        {
            Id = levelUuid,
            Data = data
        }, _metadata, cancellationToken: token);
    }

    /// <summary>
    /// Overwrites an existing employee's data.
    /// </summary>
    public async Task SaveAcsEmployee(Uuid employeeUuid, AcsEmployeeSaveData data, CancellationToken token)
    {
        if (_networkConfigurationService == null)
        {
            throw new InvalidOperationException("_networkConfigurationService can not be null");
        }

        await _networkConfigurationService.SaveAcsEmployeeAsync(new SaveAcsEmployeeRequest()
        {
            Id = employeeUuid,
            Data = data
        }, _metadata, cancellationToken: token);
    }

    /// <summary>
    /// Uploads photo bytes for slot photoNumber. ByteString.CopyFrom copies the array, so the
    /// caller may reuse it after the call.
    /// </summary>
    public async Task SetAcsEmployeePhoto(Uuid employeeUuid, int photoNumber, byte[] photo, CancellationToken token)
    {
        if (_networkConfigurationService == null)
        {
            throw new InvalidOperationException("_networkConfigurationService can not be null");
        }

        await _networkConfigurationService.SetAcsEmployeePhotoAsync(new SetAcsEmployeePhotoRequest()
        {
            EmployeeId = employeeUuid,
            PhotoNumber = photoNumber,
            Data = ByteString.CopyFrom(photo),
        }, _metadata, cancellationToken: token);
    }

    /// <summary>
    /// Lists the keys assigned to one employee.
    /// </summary>
    public async Task<AcsKeyInfo[]> GetAcsKeysForEmployee(Uuid employeeUuid, CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response = await _dataService.GetAcsKeysForEmployeeAsync(new GetAcsKeysForEmployeeRequest()
        {
            EmployeeId = employeeUuid,
        }, _metadata, cancellationToken: token);

        return response.Values.ToArray();
    }
    
    /// <summary>
    /// Fetches one photo by index and returns it as a new byte array.
    /// </summary>
    public async Task<byte[]> GetAcsEmployeePhoto(Uuid employeeUuid, int photoIndex, CancellationToken token)
    {
        if (_dataService == null)
        {
            throw new InvalidOperationException("_dataService can not be null");
        }

        var response = _dataService.GetAcsEmployeePhoto(new GetAcsEmployeePhotoRequest
        {
            EmployeeId = employeeUuid,
            PhotoNumber = photoIndex
        }, _metadata, cancellationToken: token);
        
        return response.Value.ToByteArray();
    }
}
