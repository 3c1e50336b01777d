/*
 * Builds the full configuration tree from the Bastion server. It authorizes first so the shared
 * channel carries a current token, then fetches driver hosts, driver instances and the whole flat
 * device list. Instances are nested under hosts by SocketId, and devices are grouped by Din and
 * linked into trees by Sdn and ParentSdn. Any failure is logged and rethrown, so callers get
 * either a complete config or an exception.
 */
using dralaria.driver.bastion3.module.consts;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services;
using Grpc.Core;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bastion3.module.api;

public class BastionConfigClient(IBastionConnectionManager connectionManager, ILogger<BastionConfigClient> logger)
  : IBastionConfigClient
{
  private readonly IBastionConnectionManager _connectionManager = connectionManager;
  private readonly ILogger<BastionConfigClient> _logger = logger;



    /// <summary>
    /// The result holds Hosts, each host holds Instances, and each instance holds the device
    /// subtree that sits below its driver node.
    /// </summary>
    public async ValueTask<Bastion3Config> LoadConfigAsync(CancellationToken token)
    {
        await _connectionManager.EnsureAuthorizedAsync(token);

        var channel = _connectionManager.Channel;
        var driverInfoClient = new DriverInfoService.DriverInfoServiceClient(channel);
        var searchClient = new SearchDeviceService.SearchDeviceServiceClient(channel);

        var config = new Bastion3Config();

        try
        {
            // Последовательно запрашиваем хосты, драйверы и ВСЕ устройства
            var hostsResponse = await driverInfoClient.GetDriverHostsAsync(new GetDriverHostsRequest(), cancellationToken: token);
            // The lists are materialized so that their counts can be logged at the end.
            var hosts = hostsResponse.DriverHosts.ToList();

            var driversResponse = await driverInfoClient.GetDriverInstancesAsync(new GetDriverInstancesRequest(), cancellationToken: token);
            var allInstances = driversResponse.DriverInstances.ToList();

            // Выгружаем всё дерево устройств за один проход
        var allDevices = await getAllDevicesBulkAsync(searchClient, token);


            // Оптимизация: Группируем устройства по Din (Instance id),
            // чтобы не перебирать весь список устройств для каждого драйвера.
            var devicesByDin = allDevices.GroupBy(d => d.Din)
                                         .ToDictionary(g => g.Key, g => g.ToList());

            foreach (var host in hosts)
            {
                var hostConfig = new BastionHostConfig
                {
                    SocketId = host.SocketId,
                    Name = host.Name
                };

                // This lazy filter runs again for each host, so an instance whose SocketId matches
                // no host is left out of the config entirely.
                var hostInstances = allInstances.Where(i => i.SocketId == host.SocketId);

                foreach (var inst in hostInstances)
                {
                    var instConfig = new BastionInstanceConfig
                    {
                        Din = inst.Din,
                        Name = inst.Name,
                        DriverId = inst.DriverId
                    };

                    // An instance with no device carrying its Din keeps the default RootDevices
                    // and Sdn.
                    if (devicesByDin.TryGetValue(inst.Din, out var instanceDevicesFlat))
                    {
                        // Строим иерархическое дерево только для данного драйвера
                        var rootDevices = buildDeviceTree(instanceDevicesFlat);
                        // Type 0 marks the driver's own node. For example, devices 10 (Type 0, no
                        // parent), 11 (parent 10) and 12 (parent 11) give one root, 10. The
                        // instance then gets Sdn 10 and RootDevices [11], with 12 nested under 11.
                        // Only the first Type 0 root is used.
                        var driverRoot = rootDevices.FirstOrDefault(d => d.Type == 0);

                        if (driverRoot != null)
                        {
                            instConfig.Sdn = driverRoot.Sdn;
                            instConfig.RootDevices = driverRoot.Children; // Записываем ВНУТРЬ драйвера
                        }
                        else
                        {
                            // Without a Type 0 root, every root of the group is exposed directly
                            // and Sdn stays unset.
                            instConfig.RootDevices = rootDevices; // Фоллбэк
                        }
                    }

                    hostConfig.Instances.Add(instConfig);
                }

                config.Hosts.Add(hostConfig);
            }

            // The counts cover everything fetched, including instances that were not attached to
            // any host.
            _logger.LogInformation(Bastion3Consts.LOG_ID, "Configuration loaded successfully. Hosts: {HostCount}, Instances: {InstanceCount}, Total Devices: {DeviceCount}", 
           hosts.Count, allInstances.Count, allDevices.Count);

            return config;
        }
        catch (Exception ex)
        {
            _logger.LogError(Bastion3Consts.LOG_ID, ex, "Failed to load configuration.");
            // A bare throw keeps the original stack trace and gRPC status for the caller.
            throw;
        }
    }

    /// <summary>
    /// Загружает все устройства платформы за один запрос (SearchDevices), 
    /// игнорируя фильтрацию и пагинацию по драйверам.
    /// </summary>
    private async Task<List<Device>> getAllDevicesBulkAsync(
        SearchDeviceService.SearchDeviceServiceClient searchClient,
        CancellationToken token)
    {
        var result = new List<Device>();

        // This is a server-streaming call with an empty request. Disposing it ends the stream if
        // reading stops early through an error or cancellation.
        using var call = searchClient.SearchDevices(new SearchDevicesRequest(), cancellationToken: token);

        await foreach (var resp in call.ResponseStream.ReadAllAsync(token))
        {
            // Messages without a Device are skipped rather than stored as null.
            if (resp.Device != null)
            {
                result.Add(resp.Device);
            }
        }

        return result;
    }

    /// <summary>
    /// Преобразует плоский список (как его возвращает Bastion API) 
    /// в иерархическое дерево, сопоставляя PSdn и Sdn.
    /// </summary>
    private List<BastionDeviceConfig> buildDeviceTree(List<Device> rawDevices)
    {
        // Nodes are keyed by Sdn, so a duplicate Sdn within one Din group makes ToDictionary
        // throw, and LoadConfigAsync logs and rethrows that error. A missing ParentSdn becomes 0,
        // which means no parent.
        var nodeMap = rawDevices.ToDictionary(d => d.Sdn, d => new BastionDeviceConfig
        {
            Sdn = d.Sdn,
            ParentSdn = d.ParentSdn ?? 0,
            Name = d.Name,
            Type = d.Type,
            Address = d.Address,
            IsActive = d.IsActive
        });

        var treeRoots = new List<BastionDeviceConfig>();

        foreach (var node in nodeMap.Values)
        {
            // A node becomes a root when its parent is 0 or its parent is absent from this group,
            // so devices whose parent belongs to another instance are kept. Links are by
            // reference, so children added later still show up under roots already listed.
            if (node.ParentSdn != 0 && nodeMap.TryGetValue(node.ParentSdn, out var parent))
            {
                parent.Children.Add(node);
            }
            else
            {
                treeRoots.Add(node);
            }
        }

        return treeRoots;
    }



}
