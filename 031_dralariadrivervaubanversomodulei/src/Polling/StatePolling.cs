/*
 * Periodically refreshes the live status of a server and of its controllers, doors and readers by
 * calling the Vauban endpoints and writing flags on the shared Server entities. StartPollingAsync
 * waits the server's polling interval, then checks the security level to set Authorized and
 * IsConnected. Only when the server is connected does it go on to controllers, doors and readers,
 * in that order. Each check matches local objects to the fetched table by VaubanName. A failed
 * request marks every object of that kind as disconnected.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.vauban_verso.module.impl.Communication.VaubanEndpoints;
using dralaria.driver.vauban_verso.module.impl.Entities;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vauban_verso.module.impl.Polling;

internal class StatePolling : IStatePolling
{
    private readonly ILogger _logger;
    private readonly VaubanDoorEndpoints _doorApi;
    private readonly VaubanSecurityLevelEndpoints _securityApi;
    private readonly VaubanReaderEndpoints _readerApi;
    private readonly VaubanUnitEndpoints _unitApi;

    /// <summary>
    /// Holds the token from the latest StartPollingAsync call, which the loop reads on each round.
    /// </summary>
    private CancellationToken _cancellationToken;


    public StatePolling(ILogger logger, VaubanDoorEndpoints doorApi, VaubanSecurityLevelEndpoints securityApi, VaubanReaderEndpoints readerApi, VaubanUnitEndpoints unitApi)
    {
        _logger = logger;

        _doorApi = doorApi;
        _securityApi = securityApi;
        _readerApi = readerApi;
        _unitApi = unitApi;
    }

    /// <summary>
    /// A Forbidden reply clears Authorized and, since it is neither OK nor Accepted, also clears
    /// IsConnected. Only OK or Accepted sets both flags to true.
    /// </summary>
    private async Task CheckServerAsync(Server server)
    {
        var result = await _securityApi.GetSecurityLevelAsync(server);
        if (result.Status == System.Net.HttpStatusCode.Forbidden)
        {
            server.Authorized = false;
            _logger.LogDebug("CheckServer error - Not authorized");
        }
        
        if (result.Status != System.Net.HttpStatusCode.OK && result.Status != System.Net.HttpStatusCode.Accepted)
        {
            server.IsConnected = false;
            _logger.LogDebug("CheckServer error - Cannot connect to the server")
            ;
            return;
        }
        
        server.Authorized = true;
        server.IsConnected = true;
    }
    
    /// <summary>
    /// A controller missing from the unit list is marked disconnected, and one that is listed but
    /// not enabled is marked disabled. Otherwise the disabled flag is cleared; IsConnected is not
    /// set to true here.
    /// </summary>
    private async Task CheckControllersAsync(Server server)
    {
        var controllers = server.Controllers;
        if (controllers == null)
        {
            return;
        }

        var result = await _unitApi.GetUnitListAsync(server);
        if (result.Status != System.Net.HttpStatusCode.OK && result.Status != System.Net.HttpStatusCode.Accepted)
        {
            _logger.LogDebug("CheckUnit error - Cannot connect to the server");
            foreach (var controller in controllers)
            {
                controller.IsConnected = false;
            }
            return;
        }

        foreach (var controller in controllers)
        {
            // The match is the first unit whose Name equals the controller's VaubanName.
            var unit = result.Response.Table.FirstOrDefault(d => d.Name == controller.VaubanName);
            if (unit == null)
            {
                controller.IsConnected = false;
                continue;
            }

            if (!unit.UnitEnabled)
            {
                controller.IsDeviceDisabled = true;
                continue;
            }
            
            controller.IsDeviceDisabled = false;
        }
    }
    
    private async Task CheckDoorsAsync(Server server)
    {
        // Flattens the doors of every controller. A null Controllers makes SelectMany throw, and
        // the polling loop's inner catch logs it.
        var doors = server.Controllers.SelectMany(x => x.Doors);
        if (doors == null)
        {
            return;
        }

        var result = await _doorApi.GetDoorListAsync(server);
        if (result.Status != System.Net.HttpStatusCode.OK && result.Status != System.Net.HttpStatusCode.Accepted)
        {
            _logger.LogDebug("CheckDoors error - Cannot connect to the server");
            foreach (var door in doors)
            {
                door.IsConnected = false;
            }
            return;
        }

        foreach (var door in doors)
        {
            var doorResponse = result.Response.Table.FirstOrDefault(d => d.Name == door.VaubanName);
            if (doorResponse == null)
            {
                continue;
            }
            // Any nonzero State counts as open, and a door missing from the table keeps its
            // previous value.
            door.IsOpen = doorResponse.State != 0;
        }
    } 
    
    private async Task CheckReadersAsync(Server server)
    {
        var readers = server.Controllers.SelectMany(x => x.Doors).SelectMany(x => x.Readers);
        if (readers == null)
        {
            return;
        }

        var result = await _readerApi.GerReaderListAsync(server);
        if (result.Status != System.Net.HttpStatusCode.OK && result.Status != System.Net.HttpStatusCode.Accepted)
        {
            _logger.LogDebug("CheckReader error - Cannot connect to the server");
            foreach (var reader in readers)
            {
                reader.IsConnected = false;
            }
            return;
        }

        foreach (var reader in readers)
        {
            var readerResponse = result.Response.Table.FirstOrDefault(d => d.Name == reader.VaubanName);
            if (readerResponse == null)
            {
                reader.IsConnected = false;
                continue;
            }

            if (!readerResponse.ReaderEnabled)
            {
                reader.IsDisabled = true;
                continue;
            }

            reader.IsDisabled = false;
            // Mode is copied from State only for enabled readers, so disabled or missing readers
            // keep their last Mode.
            reader.Mode = readerResponse.State;
        }
    }

    /// <summary>
    /// Loops until the token is cancelled. The delay comes first, so the first check runs one
    /// interval after the call.
    /// </summary>
    public async Task StartPollingAsync(Server server, CancellationToken token)
    {
        try
        {
            _cancellationToken = token;

            while (!_cancellationToken.IsCancellationRequested)
            {
                try
                {
                    // Cancelling during the delay throws, the inner catch logs it, and the loop
                    // then ends because the token is cancelled.
                    await Task.Delay(TimeSpan.FromMilliseconds(server.StatePollingTimeInMilliSeconds), _cancellationToken);

                    await CheckServerAsync(server);
                    if (!server.IsConnected)
                    {
                        // When the server is unreachable, the device checks are skipped and their
                        // flags keep their last values until a later round.
                        continue;
                    }

                    await CheckControllersAsync(server);
                    await CheckDoorsAsync(server);
                    await CheckReadersAsync(server);
                }
                catch (Exception e)
                {
                    _logger.LogError(
                        $"StatePolling StartPolling error - {e.Message} ||| {e.InnerException}");
                }
            }
        }
        catch (Exception e)
        {
            _logger.LogError($"StatePolling.StartPollingAsync error: {e.Message} || {e.InnerException} | {e.StackTrace} | {e.Source}");
        }
    }
}
