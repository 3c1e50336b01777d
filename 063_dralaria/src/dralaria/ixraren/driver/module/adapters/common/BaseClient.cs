/*
 * Opens one gRPC channel to the access-manager server and builds the five typed wrappers on it,
 * all sharing that channel. The constructor takes the address and security mode from an
 * environment variable or from the bound Credentials options. When neither gives an address, each
 * wrapper gets a null client and returns empty responses.
 */
using System;
using System.Threading.Tasks;
using dralaria.ixraren.driver.module.adapters.access_manager;
using dralaria.ixraren.driver.module.adapters.common.credentials;
using Ixraren.Am;
using Ixraren.Am.Dynamic;
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.Extensions.Options;

namespace dralaria.ixraren.driver.module.adapters.common;

class BaseClient
{
    private readonly GrpcChannel _channel;

    internal LevelClient Levels { get; }
    internal PersonClient People { get; }
    internal TimeZoneClient TimeZones { get; }
    internal DepartmentClient Departments { get; }

    internal DynamicClient DynamicClient { get; }
    
    public BaseClient(IOptions<Credentials> credential)
    {
        var creds = credential.Value;
        var targetAddr = string.IsNullOrEmpty(credential.Value.Channel?.ServerEndpoint) ? Environment.GetEnvironmentVariable("IXRAREN_AM_SERVER_ENDPOINT") : credential.Value.Channel.ServerEndpoint;
        _channel = null;
        
        var endpoint = Environment.GetEnvironmentVariable("IXRAREN_AM_SERVER_ENDPOINT");
        if (endpoint != null)
        {
            _channel = GrpcChannel.ForAddress($"http://{endpoint}");
        }
        else
        {
            // The interceptor adds the configured API key as a metadata header to each call.
            // creds.Auth.ApiKeyAuth is first dereferenced when a call is made, not here.
            CallCredentials callCreds =
                CallCredentials.FromInterceptor(
                    async (_, metadata) =>
                    {
                        await Task.Yield();
                        metadata.Add(creds.Auth.ApiKeyAuth.Key, creds.Auth.ApiKeyAuth.Value);
                    });
            // TLS with the default system roots is combined with the API-key call credentials; an
            // empty address leaves the channel null.
            _channel = string.IsNullOrEmpty(targetAddr)
                ? null
                : GrpcChannel.ForAddress($"https://{targetAddr}", new GrpcChannelOptions
                {
                    Credentials = ChannelCredentials.Create(ChannelCredentials.SecureSsl, callCreds)
                });
        }

        if (_channel != null)
        {
            var lmClient = new LevelsManagement.LevelsManagementClient(_channel);
            var pmClient = new PeopleManagement.PeopleManagementClient(_channel);
            var tzClient = new TimezonesManagement.TimezonesManagementClient(_channel);
            var dmClient = new DepartmentManagement.DepartmentManagementClient(_channel);
            var ddClient = new DataUpdates.DataUpdatesClient(_channel);
            
            Levels = new LevelClient(lmClient);
            People = new PersonClient(pmClient);
            TimeZones = new TimeZoneClient(tzClient);
            Departments = new DepartmentClient(dmClient);
            DynamicClient = new DynamicClient(ddClient);
        }
        else
        {
            Levels = new LevelClient(null);
            People = new PersonClient(null);
            TimeZones = new TimeZoneClient(null);
            Departments = new DepartmentClient(null);
            DynamicClient = new DynamicClient(null);
        }
    }
}
