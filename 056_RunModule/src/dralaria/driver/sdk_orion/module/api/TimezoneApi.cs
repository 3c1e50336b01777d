/*
 * Keeps a device's timezones in step with the controller by writing TIMEWINDOWS and TIMEINTERVALS
 * table rows over the root's transport. For each timezone it also stores a link in the repository
 * that maps the timezone's Uid (InnerId) to the numeric id used on the device (OuterId). The
 * public methods first change the stored link, then send a packet through the private
 * create/delete helpers, and undo link changes when sending fails. Write failures come back as a
 * failed ApiResult instead of an exception. The fixed "never" and "always" timezones get links
 * with constant InnerIds and rows with fixed IDs 0 and 1.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.module.models;
using dralaria.driver.sdk_orion.module.service;
using dralaria.driver.sdk_orion.sdk_orion_run;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;
using RunModule;

namespace dralaria.driver.sdk_orion.module.api;

internal class TimezoneApi
{
    /// <summary>
    /// These constants are the InnerId values of the links for the two fixed timezones, in place of
    /// a timezone Uid.
    /// </summary>
    internal const string ALWAYS_TIMEZONE = "always";
    internal const string NEVER_TIMEZONE = "never";
    private readonly OrionRoot _root;
    private readonly IOrionRepository _repository;
    private readonly ILogger _logger;

    /// <summary>
    /// Read from the root on every access, so a transport set on the root after construction is
    /// still picked up. Throws CoreException while it is null.
    /// </summary>
    internal Transport Transport
        => _root.Transport
        ?? throw new CoreException("Transport is not initialized");
    
    /// <summary>
    /// Goes through Transport, so it throws the same CoreException while the transport is unset.
    /// </summary>
    internal string IpAddress =>  Transport.ServerEndPoint.Address.ToString();

    public TimezoneApi(ILogger logger, IOrionRepository repository, OrionRoot root)
    {
        _logger = logger;
        _repository = repository;
        _root = root;
    }
    
    /// <summary>
    /// Replaces any stored link for the Uid with a newly saved one, then writes the timezone rows
    /// under that link's OuterId. On success the new OuterId is returned. On failure the value is
    /// 0, with the failure copied from the write result.
    /// </summary>
    public async ValueTask<ApiResult<int>> Create(CancellationToken token, Timezone timezone)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating timezone. Uid: {1}", nameof(TimezoneApi), timezone.Uid);
        
        var link = await _repository.GetLink<OrionTimezoneLink>(_root.DeviceId,x => x.OrionTimezoneLinks, x => x.InnerId == timezone.Uid, token);
        // Holds the old record for rollback, because link is reassigned below.
        var prevLink = link;

        if (link != null)
        {
            // Removes the old mapping by its OuterId before the replacement link is saved.
            await _repository.DeleteLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x=> x.OuterId == link.OuterId, token);
        }
        
        link = new OrionTimezoneLink()
        {
            OrionDeviceId = _root.DeviceId,
            InnerId = timezone.Uid,
        };
        
        // The saved record replaces the local object, and its OuterId becomes the device id passed
        // to create.
        link = await _repository.UpdateLink<OrionTimezoneLink>(x => x.OrionTimezoneLinks, link, token);

        var createResponse = await create(link.OuterId, timezone, token);
        if (!createResponse.Success)
        {
            // Restores the earlier mapping: the new link is removed and the previous record is
            // saved back.
            if (prevLink != null)
            {
                await _repository.DeleteLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x=> x.OuterId == link.OuterId, token);
                await _repository.UpdateLink<OrionTimezoneLink>(x => x.OrionTimezoneLinks, prevLink, token);
            }

            return ApiResult<int>.CreateFrom(0, createResponse);
        }

        return new ApiResult<int>(true, link.OuterId, "");
    } 
    
    public async ValueTask<ApiResult> CreateNever(CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating never timezone", nameof(TimezoneApi));
        
        var link = new OrionTimezoneLink()
        {
            OrionDeviceId = _root.DeviceId,
            InnerId = NEVER_TIMEZONE,
        };
        
        // The link is saved before the packet is sent. The catch block removes it by InnerId if
        // the write throws.
        link = await _repository.UpdateLink<OrionTimezoneLink>(x => x.OrionTimezoneLinks, link, token);

        var rawTable = orionNeverTimezone();

        // The insert carries a single TIMEWINDOWS row with ID 0 and no TIMEINTERVALS rows.
        var tableData = new TablesHelper.TableData(TablesHelper.TableData.Actions.Insert, "TIMEWINDOWS", rawTable);

        var packet = TablesHelper.GetRefreshTablesPacket(tableData);
        
        try
        {
            await Transport.WriteCoreAsync(packet, token);

            return new ApiResult(true, "");
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, "Failed to create never timezone. Uid: {uid}", link.InnerId);
            await _repository.DeleteLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x=> x.InnerId == link.InnerId, token);

            return new ApiResult(false, "Failed to create never timezone");
        }
    }
    
    public async ValueTask<ApiResult> CreateAlways(CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating always timezone", nameof(TimezoneApi));
        
        var link = new OrionTimezoneLink()
        {
            OrionDeviceId = _root.DeviceId,
            InnerId = ALWAYS_TIMEZONE,
        };
        
        // Same order as CreateNever: save the link, send the packet, and delete the link by
        // InnerId if the write throws.
        link = await _repository.UpdateLink<OrionTimezoneLink>(x => x.OrionTimezoneLinks, link, token);

        var rawTable = orionAlwaysTimezone();

        // Single TIMEWINDOWS row with ID 1.
        var tableData = new TablesHelper.TableData(TablesHelper.TableData.Actions.Insert, "TIMEWINDOWS", rawTable);

        var packet = TablesHelper.GetRefreshTablesPacket(tableData);
        
        try
        {
            await Transport.WriteCoreAsync(packet, token);

            return new ApiResult(true, "");
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, "Failed to create always timezone. Uid: {uid}", link.InnerId);
            await _repository.DeleteLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x=> x.InnerId == link.InnerId, token);

            return new ApiResult(false, "Failed to create always timezone");
        }
    }
    
    /// <summary>
    /// Rewrites a timezone by deleting its device rows, then inserting them again. If the old rows
    /// cannot be deleted, it returns before any link change.
    /// </summary>
    public async ValueTask<ApiResult<int>> Update(CancellationToken token, Timezone timezone)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Updating timezone. Uid: {1}", nameof(TimezoneApi), timezone.Uid);
        
        var link = await _repository.GetLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == timezone.Uid, token);

        if (link != null)
        {
            // On success, delete also removes the stored link, so the record is saved again below.
            var deleteResponse = await delete(link.OuterId, timezone,  token);

            if (!deleteResponse.Success)
            {
                return ApiResult<int>.CreateFrom(0, deleteResponse);
            }
        }

        // A new link is built only when none was found. Otherwise the object loaded above is
        // written back.
        link ??= new OrionTimezoneLink()
        {
            OrionDeviceId = _root.DeviceId,
            InnerId = timezone.Uid,
        };

        link = await _repository.UpdateLink<OrionTimezoneLink>(x => x.OrionTimezoneLinks, link, token);
        
        var createResponse = await create(link.OuterId, timezone, token);
        
        if (!createResponse.Success)
        {
            // A failed insert leaves the Uid with no stored link.
            await _repository.DeleteLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x=> x.OuterId == link.OuterId, token);
            return ApiResult<int>.CreateFrom(0, createResponse);
        }

        return new ApiResult<int>(true, link.OuterId, "");
    }

    public async ValueTask<ApiResult> Delete(CancellationToken token, Timezone timezone)
    {
         _logger.LogDebug(Notices.Driver.LogId, "[{0}] Deleting timezone. Uid: {1}", nameof(TimezoneApi), timezone.Uid);
        
         var link = await _repository.GetLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == timezone.Uid, token);

         // A missing link counts as success and only logs a warning, so repeating a delete returns
         // success.
         if (link == null)
         {
             _logger.LogWarning(Notices.Driver.LogId, "Failed to delete timezone due to not found. Uid: {uid}", timezone.Uid);
             return new ApiResult(true,"");
         }
         
         // The result of delete is returned unchanged. The link is removed only after the write
         // succeeds.
         var deleteResponse = await delete(link.OuterId, timezone, token);

         return deleteResponse;
    }
    
    public async ValueTask<ApiResult> DeleteAll(CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Deleting all intervals and timezones", nameof(TimezoneApi));

        // Both tables are dropped in one packet.
        var dropPacket = TablesHelper.GetDropTablesPacket("TIMEINTERVALS", "TIMEWINDOWS");
        
        try
        {
            await Transport.WriteCoreAsync(dropPacket, token);
            // Links are cleared only after the drop was written. An exception here also lands in
            // the catch block and reports failure, even though the tables were already dropped.
            await _repository.DeleteAllLinks<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, token);

            return new ApiResult(true, "");
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, "Failed to delete all intervals and timezones");

            return new ApiResult(false, "Failed to delete all intervals and timezones");
        }
    }

    /// <summary>
    /// Builds one packet: the TIMEWINDOWS rows first, then one TIMEINTERVALS insert for each item
    /// that GetTimezoneIntervalsTableRaws yields, all keyed by id. For example, three interval
    /// items give a packet of four TableData entries (1 + 3).
    /// </summary>
    private async ValueTask<ApiResult> create(int id, Timezone timezone, CancellationToken token)
    {
        var timezoneRaws = toOrionTimezone(id, timezone);
        
        var timezoneTableData = new TablesHelper.TableData(
            TablesHelper.TableData.Actions.Insert, 
            "TIMEWINDOWS", 
            timezoneRaws);

        var intervalsTableData = RefreshTablesHelper.GetTimezoneIntervalsTableRaws(id, timezone)
            .Select(x => new TablesHelper.TableData(
                TablesHelper.TableData.Actions.Insert, 
                "TIMEINTERVALS",
                x)
            )
            .ToList();
        
        var packet = TablesHelper.GetRefreshTablesPacket(
            [timezoneTableData, ..intervalsTableData]);
        
        // Exceptions from the write are logged and turned into a failed result, which Create and
        // Update use to choose their rollback.
        try
        {
            await Transport.WriteCoreAsync(packet, token);

            return new ApiResult(true, "");
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, "Failed to create timezone. Id: {id}", id);

            return new ApiResult(false, "Failed to create timezone");
        }
    }
    
    /// <summary>
    /// Sends a Delete only for the TIMEWINDOWS rows built for id, then removes the stored link by
    /// Uid.
    /// </summary>
    private async ValueTask<ApiResult> delete(int id, Timezone timezone, CancellationToken token)
    {
        var timezoneRaws = toOrionTimezone(id, timezone);
        
        var timezoneTableData = new TablesHelper.TableData(
            TablesHelper.TableData.Actions.Delete, 
            "TIMEWINDOWS", 
            timezoneRaws);

        var packet = TablesHelper.GetRefreshTablesPacket(timezoneTableData);
        
        try
        {
            // The link is removed only if the write did not throw. An exception from the
            // repository is also reported as a failed delete.
            await Transport.WriteCoreAsync(packet, token);
            await _repository.DeleteLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x=> x.InnerId == timezone.Uid, token);
            return new ApiResult(true, "");
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, "Failed to delete timezone. Uid: {uid}", timezone.Uid);

            return new ApiResult(false, "Failed to delete timezone");
        }
    }

    /// <summary>
    /// Fixed row with ID 0. It is inserted by CreateNever and does not depend on any stored
    /// OuterId.
    /// </summary>
    private TablesHelper.TableRaw orionNeverTimezone()
    {
        return new TablesHelper.TableRaw([
            new TablesHelper.TableParam("ID", new RPCInt(0)),
            new TablesHelper.TableParam("NAME", new RPCString("Nimbus tz Never"))
        ]);
    }

    /// <summary>
    /// Fixed row with ID 1, used by CreateAlways.
    /// </summary>
    private TablesHelper.TableRaw orionAlwaysTimezone()
    {
        return new TablesHelper.TableRaw([
            new TablesHelper.TableParam("ID", new RPCInt(1)),
            new TablesHelper.TableParam("NAME", new RPCString("Nimbus tz Always"))
        ]);
    }    
    
    /// <summary>
    /// Shared by create and delete, so the Insert and Delete packets carry the same TIMEWINDOWS
    /// rows for a given id and timezone.
    /// </summary>
    private List<TablesHelper.TableRaw> toOrionTimezone(int id, Timezone timezone)
    {
        return RefreshTablesHelper.GetTimezoneTableRaws(id, timezone);
    }
}
