/*
 * Connects to a SoldeRel web service and hands out per-area API objects that share one REST client
 * and one stored device record. Connect builds the client, yields the first check's result, then
 * polls and yields false once the link drops. CreateDevice finds or creates the device for the IP
 * address. The WebServiceApi and Device getters throw CoreException NotInited until Connect and
 * CreateDevice have run, so those calls must come first.
 */
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using dralaria.driver.solderel.module.api.impl;
using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.api.models;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.interfaces;
using dralaria.driver.solderel.module.units;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.solderel.module.services;

public class SoldeRelApi(
    IStringLocalizer<SoldeRelDriver> localizer,
    ILoggerFactory lFactory,
    IIDCubeRepository repository)
    : IIDCubeApi, IDisposable
{
    private readonly ILogger _logger = lFactory.CreateLogger<SoldeRelApi>();
    private IWebServiceApi? _webServiceApi;
    private SoldeRelDevice? _device;

    private IWebServiceApi WebServiceApi
    {
        get => _webServiceApi ?? throw new CoreException("WebServiceApi is not initialized", CoreError.NotInited);
        set => _webServiceApi = value;
    }

    private SoldeRelDevice Device
    {
        get => _device ?? throw new CoreException("Device is not initialized", CoreError.NotInited);
        set  => _device = value;
    }

    /// <summary>
    /// Yields at most two values: the first check's result, then false when a later check fails; a
    /// failed first check ends the sequence right away.
    /// </summary>
    public async IAsyncEnumerable<bool> Connect(ConnectionSettings settings, [EnumeratorCancellation] CancellationToken token)
    {
        // Each call replaces any earlier client, so API objects made before a reconnect keep the
        // old one.
        _webServiceApi = new RestApi(settings, localizer, _logger);
        var res = await _webServiceApi.CheckConnection(token);
        yield return res.Success;
        if (res.Success is false)
            yield break;
        // Polls every 3000 ms; cancelling the token makes Task.Delay throw, so the sequence ends
        // with an exception instead of a final false.
        while ((await _webServiceApi.CheckConnection(token)).Success)
        {
            await Task.Delay(3000, token);
        }
        yield return false;
    }

    public async Task CreateDevice(ConnectionSettings settings, CancellationToken token)
    {
        // A new device is created only when the lookup by address returns null, so one address
        // maps to one stored record.
        var device = await getSoldeRelDevice(settings.IpAddress, token) ?? await createSoldeRelDevice(settings.IpAddress, token);
        _device = device;
    }

    public ICommandApi GetCommandApi(BranchUnit branch, CancellationToken token) => new CommandApi(branch.CompanyId, branch.ApiName, WebServiceApi, _logger);
    public IStateApi GetStateApi(CancellationToken token) => new StateApi(WebServiceApi, _logger);

    /// <summary>
    /// Event and grubber APIs need both the client and the device, so they fail until CreateDevice
    /// has completed.
    /// </summary>
    public IEventApi GetEventApi(CancellationToken token) =>
        new EventApi(WebServiceApi, Device, repository, _logger);

    public IGrubberApi GetGrubberApi(CancellationToken token) =>
        new GrubberApi(WebServiceApi, Device, repository, _logger);

    public IMonitoringApi GetMonitoringApi(CancellationToken token) =>
        new MonitoringApi(WebServiceApi, _logger);
    
    /// <summary>
    /// The employee API gets its own new key and access-level API instances built on the same
    /// client.
    /// </summary>
    public IEmployeeApi GetEmployeeApi(CancellationToken token) => new EmployeeApi(WebServiceApi, GetKeyApi(token), GetAccessLevelApi(token), _logger);
    public IKeyApi GetKeyApi(CancellationToken token) => new KeyApi(WebServiceApi, _logger);
    public IAccessLevelApi GetAccessLevelApi(CancellationToken token) => new AccessLevelApi(WebServiceApi, _logger);
    
    private async Task<SoldeRelDevice?> getSoldeRelDevice(string ipAddress, CancellationToken token) 
        => await repository.GetDevice(x => x.Address == ipAddress, token);

    private async Task<SoldeRelDevice> createSoldeRelDevice(string ipAddress, CancellationToken token)
    {
        // The id is a fresh Guid; the record is saved through UpdateDevice before it is returned.
        var solderelDevice = new SoldeRelDevice { SoldeRelDeviceId = Guid.NewGuid(), Address = ipAddress };
        _logger.LogInformation(Driver.LogId, "SoldeRel: Created new device {0} {1}", solderelDevice.Address, solderelDevice.SoldeRelDeviceId);
        await repository.UpdateDevice(solderelDevice, token);
        return solderelDevice;
    }

    public void Dispose()
    {
    }
}
