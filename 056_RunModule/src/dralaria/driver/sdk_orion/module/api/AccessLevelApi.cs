/*
 * Maps access levels onto two device tables, GROUPS and GROUPACCESSES, and keeps a repository link
 * from each level Uid to the integer id used on the device. Public methods look up or store the
 * link first. The private create and delete methods then build table rows and send them as one
 * refresh-tables packet over the root's Transport. toOrionAccessLevel turns each access point of a
 * level into GROUPACCESSES rows, finding each schedule's timezone id through a timezone link or by
 * creating the timezone through the timezone API. Errors from the sends are caught and returned as
 * failed ApiResult values, while repository calls made outside the try blocks can still throw to
 * the caller.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.module.models;
using dralaria.driver.sdk_orion.module.service;
using dralaria.driver.sdk_orion.sdk_orion_run;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using RunModule;

using static RunModule.RefreshTablesHelper;
using static RunModule.TablesHelper;

namespace dralaria.driver.sdk_orion.module.api;

internal class AccessLevelApi
{
    private readonly OrionRoot _root;
    private readonly IOrionRepository _repository;
    private readonly ILogger _logger;
    private readonly IOrionApiFactory _apiFactory;
    /// <summary>
    /// Inner ids stored in the links of the two fixed groups; the same strings are sent as the
    /// groups' NAME values.
    /// </summary>
    internal const string EVERYWHERE_LEVEL = "everywhere";
    internal const string NOWHERE_LEVEL = "nowhere";
    /// <summary>
    /// Each send reads this inside a try block, so a missing transport becomes a failed ApiResult
    /// instead of an exception reaching the caller.
    /// </summary>
    internal Transport Transport => _root.Transport ?? throw new CoreException("Transport is not initialized", CoreError.InvalidState, null);
    /// <summary>
    /// Throws the same CoreException as Transport when no transport is set.
    /// </summary>
    internal string IpAddress => Transport.ServerEndPoint.Address.ToString();
    public AccessLevelApi(ILogger logger, IOrionRepository repository, OrionRoot root, IOrionApiFactory apiFactory)
    {
        _logger = logger;
        _repository = repository;
        _root = root;
        _apiFactory = apiFactory;
    }

    /// <summary>
    /// Replaces any link for the level with a fresh one and sends the level under the new link's
    /// OuterId. The old link is kept in prevLink so it can be put back if the send fails. The
    /// result carries the OuterId on success and 0 on failure.
    /// </summary>
    public async ValueTask<ApiResult<int>> Create(
        CancellationToken token,
        Level level)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating level. Uid: {1}", nameof(AccessLevelApi), level.Uid);

        var link = await _repository.GetLink(_root.DeviceId, (x) => x.OrionAccessLevelLinks,x => x.InnerId == level.Uid, token);
        var prevLink = link;
        if (link is not null)
        {
            // The old link is removed before the new one is stored, so after UpdateLink the level
            // Uid is tied only to the new link.
            await _repository.DeleteLink(_root.DeviceId, (x) => x.OrionAccessLevelLinks, x => x.OuterId == link.OuterId, token);
        }
        link = new OrionAccessLevelLink
        {
            OrionDeviceId = _root.DeviceId,
            InnerId = level.Uid
        };
        // The returned link is used from here on, and its OuterId is the id sent in the GROUPS row
        // and every GROUPACCESSES row.
        link = await _repository.UpdateLink((x)=>x.OrionAccessLevelLinks, link, token);

        var createResponse = await create(link.OuterId, level, token);
        // On a failed send the new link is removed, and the old link is restored only when there
        // was one.
        if (!createResponse.Success)
        {
            await _repository.DeleteLink(_root.DeviceId, (x) => x.OrionAccessLevelLinks, x => x.OuterId == link.OuterId, token);
            if (prevLink is not null)
            {
                await _repository.UpdateLink((x) => x.OrionAccessLevelLinks, prevLink, token);
            }

            // The value 0 is returned with the failure message copied from the send result.
            return ApiResult<int>.CreateFrom(0, createResponse);
        }

        return new ApiResult<int>(true, link.OuterId, "");
    }

    /// <summary>
    /// Stores a link with inner id "everywhere", then sends a single GROUPS insert that gives this
    /// group ID 2.
    /// </summary>
    public async ValueTask<ApiResult> CreateEverywhereGroup(CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating everywhere group", nameof(AccessLevelApi));

        var link = new OrionAccessLevelLink
        {
            OrionDeviceId = _root.DeviceId,
            InnerId = EVERYWHERE_LEVEL
        };
        link = await _repository.UpdateLink((x) => x.OrionAccessLevelLinks, link, token);
        
        var raw1 = new TableRaw(
            new TableParam("ID", new RPCInt(2)),
            new TableParam("NAME", new RPCString(EVERYWHERE_LEVEL)));

        var ad = new TableData(TableData.Actions.Insert, "GROUPS", raw1);

        var packetToSend = RunModule.TablesHelper.GetRefreshTablesPacket(ad);

        try
        {
            // A throw from the write, a cancellation included, is caught below and returned as a
            // failed result.
            await Transport.WriteCoreAsync(packetToSend, token);
            return new ApiResult(true, "");
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, $"Failed to create everywhere group");
            return new ApiResult(false, "Failed to create everywhere group");
        }
    }

    /// <summary>
    /// Same steps as CreateEverywhereGroup, but for the "nowhere" group, which uses GROUPS ID 1.
    /// </summary>
    public async ValueTask<ApiResult> CreateNowhereGroup(CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating nowhere group", nameof(AccessLevelApi));

        var link = new OrionAccessLevelLink()
        {
            OrionDeviceId = _root.DeviceId,
            InnerId = NOWHERE_LEVEL
        };
        link = await _repository.UpdateLink((x)=>x.OrionAccessLevelLinks, link, token);

        var raw1 = new TableRaw(
           new TableParam("ID", new RPCInt(1)),
           new TableParam("NAME", new RPCString(NOWHERE_LEVEL)));

        var ad = new TableData(TableData.Actions.Insert, "GROUPS", raw1);

        var packetToSend = RunModule.TablesHelper.GetRefreshTablesPacket(ad);

        try
        {
            await Transport.WriteCoreAsync(packetToSend, token);
            return new ApiResult(true, "");
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, $"Failed to create nowhere group");
            return new ApiResult(false, "Failed to create nowhere group");
        }
    }

    /// <summary>
    /// Inserts three full-access GROUPACCESSES rows in one packet. The numbers passed here match
    /// the mode values that toOrionAccessLevel uses for readers, partitions and groups. No row for
    /// mode 11, the zone mode, is added.
    /// </summary>
    public async ValueTask<ApiResult> CreateEverywhereLevels(CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating everywhere access levels", nameof(AccessLevelApi));

        // Readers; mode 12 is also the reader mode in toOrionAccessLevel.
        var raw1 = GetAccessRawForFullLevel(12);
        var raw2 = GetAccessRawForFullLevel(2);		// Partitions
        var raw3 = GetAccessRawForFullLevel(17);	// Groups


        var ad = new TableData(
            TableData.Actions.Insert,
            "GROUPACCESSES",
            new[] { raw1, raw2, raw3 });


        var packetToSend = RunModule.TablesHelper.GetRefreshTablesPacket(ad);
        try
        {
            await Transport.WriteCoreAsync(packetToSend, token);
            return new ApiResult(true, "");
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, $"Failed to create everywhere access levels");
            return new ApiResult(false, "Failed to create everywhere access levels");
        }
    }

    /// <summary>
    /// Removes the level from the device first, then stores a link and sends the level again. If
    /// the delete fails, the method returns before it changes anything else.
    /// </summary>
    public async ValueTask<ApiResult<int>> Update(CancellationToken token, Level level)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Updating level. Uid: {1}", nameof(AccessLevelApi), level.Uid);

        var link = await _repository.GetLink(_root.DeviceId, (x) => x.OrionAccessLevelLinks, x => x.InnerId == level.Uid, token);
        if (link is not null)
        {
            var deleteResponse = await delete(link.OuterId, token);
            if (!deleteResponse.Success)
            {
                return ApiResult<int>.CreateFrom(0, deleteResponse);
            }
        }

        // When a link existed, delete has already removed its record, so the same link object is
        // handed to UpdateLink again. Otherwise a new link is built for the Uid.
        link ??= new OrionAccessLevelLink
        {
            OrionDeviceId = _root.DeviceId,
            InnerId = level.Uid
        };
        link = await _repository.UpdateLink((x) => x.OrionAccessLevelLinks, link, token);

        var createResponse = await create(link.OuterId, level, token);
        if (!createResponse.Success)
        {
            // On a failed send the link is removed and no earlier link is restored, unlike in
            // Create.
            await _repository.DeleteLink(_root.DeviceId, (x) => x.OrionAccessLevelLinks, x => x.OuterId == link.OuterId, token);
            return ApiResult<int>.CreateFrom(0, createResponse);
        }

        return new ApiResult<int>(true, link.OuterId, "");
    }

    /// <summary>
    /// A level with no link counts as already deleted. A warning is logged and success is returned,
    /// so deleting the same Uid twice succeeds both times.
    /// </summary>
    public async ValueTask<ApiResult> Delete(CancellationToken token, string uid)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Deleting level. Uid: {1}", nameof(AccessLevelApi), uid);
        var link = await _repository.GetLink(_root.DeviceId, (x) => x.OrionAccessLevelLinks, x => x.InnerId == uid, token);

        if (link is null)
        {
            _logger.LogWarning(Notices.Driver.LogId, "Failed to delete level due to not found. Uid: {uid}", uid);
            return new ApiResult(true, "");
        }

        // The result of delete is passed through unchanged; the link is removed only when the
        // device write succeeds.
        var response = await delete(link.OuterId, token);

        return response;
    }

    /// <summary>
    /// Drops both tables in one packet, then removes every access level link for this device. The
    /// links are cleared only after the write completes. If the write throws, the links stay and a
    /// failure is returned.
    /// </summary>
    public async ValueTask<ApiResult> DeleteAll(CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Deleting all levels", nameof(AccessLevelApi));

        var packetToSend = GetDropTablesPacket("GROUPS", "GROUPACCESSES");

        try
        {
            await Transport.WriteCoreAsync(packetToSend, token);
            await _repository.DeleteAllLinks(_root.DeviceId, (x) => x.OrionAccessLevelLinks, token);
            return new ApiResult(true, "");
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, $"Failed to delete all levels");
            return new ApiResult(false, "Failed to delete all levels");
        }
    }

    /// <summary>
    /// Builds one GROUPS row for id and the GROUPACCESSES rows for the level's access points. Both
    /// inserts go in one packet with the group first. If building the rows fails because a timezone
    /// could not be created, nothing is sent. An empty row list still sends the GROUPACCESSES
    /// insert.
    /// </summary>
    private async ValueTask<ApiResult> create(int id, Level level, CancellationToken token)
    {
        var groupTableRaw = toOrionGroup(id);

        var accessLevelTableRaws = await toOrionAccessLevel(id, level, token);
        if (!accessLevelTableRaws.Success)
        {
            // The failure message from the row building is passed on without the row list.
            return ApiResult.CreateFrom<List<TableRaw>>(accessLevelTableRaws);
        }

        var ad1 = new TableData(TableData.Actions.Insert, "GROUPS", groupTableRaw);
        var ad2 = new TableData(TableData.Actions.Insert, "GROUPACCESSES", accessLevelTableRaws.Result);

        var packetToSend = RunModule.TablesHelper.GetRefreshTablesPacket(ad1, ad2);

        try
        {
            await Transport.WriteCoreAsync(packetToSend, token);
            return new ApiResult(true, "");
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, "Failed to create level. Id: {id}", id);
            return new ApiResult(false, "Failed to create level");
        }
    }

    /// <summary>
    /// Sends only a GROUPS delete for the id. The link with that OuterId is removed after the write
    /// returns, so a failed write leaves the link in the repository.
    /// </summary>
    private async ValueTask<ApiResult> delete(int id, CancellationToken token)
    {
        var groupTableRaw = toOrionGroup(id);

        var ad1 = new TableData(TableData.Actions.Delete, "GROUPS", groupTableRaw);

        var packetToSend = RunModule.TablesHelper.GetRefreshTablesPacket(ad1);

        try
        {
            await Transport.WriteCoreAsync(packetToSend, token);

            await _repository.DeleteLink(_root.DeviceId, (x) => x.OrionAccessLevelLinks, x => x.OuterId == id, token);
            return new ApiResult(true, "");
        }
        catch (Exception e)
        {
            _logger.LogError(Notices.Driver.LogId, e, "Failed to delete level. Id: {id}", id);
            return new ApiResult(false, "Failed to delete level");
        }
    }

    /// <summary>
    /// Produces the GROUPACCESSES rows for one level: one row for each partition, zone and group
    /// access point, and one or two for each reader. Access points of other internal types, and
    /// those whose target node is not found under the root, add no row. If a missing timezone
    /// cannot be created, the whole method ends with a failed result and an empty list.
    /// </summary>
    private async ValueTask<ApiResult<List<TableRaw>>> toOrionAccessLevel(int levelId, Level level, CancellationToken token)
    {
        // The node lists are built once per call and searched for each access point.
        var allZones = _root.GetNodes().OfType<AccessZone>().ToList();
        var allGroups = _root.GetNodes().OfType<Group>().ToList();
        var allPartitions = _root.GetNodes().OfType<Partition>().ToList();
        var allAccessPoints = _root.GetNodes().OfType<ACS>().ToList();
        var allAccessLevelRules = _root.GetNodes().OfType<AccessLevelRule>().ToList();

        List<TableRaw> raws = [];

        AccessLevelRule? alRule = null;
        // Only the first rule access point counts. If its Uid matches no rule node, alRule stays
        // null and every row gets the default parameters.
        var alRuleAp = level.AccessPoints.FirstOrDefault(lap => lap.Uid.GetInternalType() == "SDK_ORION_AL_RULE");
        if (alRuleAp != default)
        {
            alRule = allAccessLevelRules.FirstOrDefault(alr => alr.Uid == alRuleAp.Uid);
        }

        foreach (var ap in level.AccessPoints)
        {
            switch (ap.Uid.GetInternalType())
            {
                // Partitions use mode 2 and CONFIG 0.
                case "SDK_ORION_PART":
                    {
                        var accessObject = allPartitions.FirstOrDefault(o => o.Uid == ap.Uid);
                        var mode = 2;

                        if (accessObject is not null)
                        {
                            // The timezone API is fetched before it is known whether a timezone
                            // has to be created.
                            var timezoneApi = await _apiFactory.GetTimezoneApi(_root, token);
                            var tzNumber = 0;

                            // An always schedule takes slot 1 without a repository lookup. Every
                            // other schedule, a never schedule included, goes through the link
                            // lookup below.
                            if (ap.Timezone.IsAlways())
                            {
                                tzNumber = 1;
                            }
                            else
                            {
                                var tz = await _repository.GetLink(_root.DeviceId, (x) => x.OrionTimezoneLinks, x => x.InnerId == ap.Timezone.Uid, token);
                                if (tz is not null)
                                {
                                    tzNumber = tz.OuterId;
                                }
                                else
                                {
                                    // A schedule with no link is created on the device, and the id
                                    // it returns is used the same way as a linked OuterId.
                                    var addResponse = await timezoneApi.Create(token, ap.Timezone);
                                    if (!addResponse.Success)
                                    {
                                        return ApiResult<List<TableRaw>>.CreateFrom(new List<TableRaw>(), addResponse);
                                    }
                                    tzNumber = addResponse.Result;
                                }
                                // Each timezone id maps to a block of three slots, starting at
                                // slot 2. Id 1 gives 2, id 2 gives 5 and id 3 gives 8. The always
                                // slot, 1, lies outside these blocks.
                                tzNumber = (tzNumber - 1) * 3 + 2;
                            }

                            var alrRawparams = AccessLevelRule.GetDefaultAccessLevelParams();

                            var config = 0;

                            // The last argument is false, so this is not a controller row.
                            var raw = GetGroupAccessPointInitialRaws(levelId, mode, accessObject, tzNumber, false);
                            raw.AddRange(alRule is null ? alrRawparams : alRule.GetAccessLevelExParams(false));
                            raw.Add(new TableParam("CONFIG", new RPCInt(config)));
                            raws.Add(new TableRaw(raw));
                        }
                    }
                    break;
                // Zones follow the same steps as partitions, but with mode 11.
                case "SDK_ORION_ZONE":
                    {
                        var accessObject = allZones.FirstOrDefault(o => o.Uid == ap.Uid);
                        var mode = 11;
                        if (accessObject is not null)
                        {
                            var timezoneApi = await _apiFactory.GetTimezoneApi(_root, token);
                            var tzNumber = 0;
                            if (ap.Timezone.IsAlways())
                            {
                                tzNumber = 1;
                            }
                            else
                            {
                                var tz = await _repository.GetLink(_root.DeviceId, (x) => x.OrionTimezoneLinks, x => x.InnerId == ap.Timezone.Uid, token);
                                if (tz is not null)
                                {
                                    tzNumber = tz.OuterId;
                                }
                                else
                                {
                                    var addResponse = await timezoneApi.Create(token, ap.Timezone);
                                    if (!addResponse.Success)
                                    {
                                        return ApiResult<List<TableRaw>>.CreateFrom(new List<TableRaw>(), addResponse);
                                    }
                                    tzNumber = addResponse.Result;
                                }
                                // Same slot mapping as for partitions: id 2 gives 5.
                                tzNumber = (tzNumber - 1) * 3 + 2;
                            }
                            var alrRawparams = AccessLevelRule.GetDefaultAccessLevelParams();

                            var config = 0;

                            var raw = GetGroupAccessPointInitialRaws(levelId, mode, accessObject, tzNumber, false);
                            raw.AddRange(alRule is null ? alrRawparams : alRule.GetAccessLevelExParams(false));
                            raw.Add(new TableParam("CONFIG", new RPCInt(config)));
                            raws.Add(new TableRaw(raw));
                        }
                    }
                    break;
                case "SDK_ORION_ACS_READER":
                    {
                        // A reader is matched to the ACS node that contains the reader's uid,
                        // found through GetNode, not by comparing Uids. The rows are then built
                        // for that ACS node.
                        var accessObject = allAccessPoints.FirstOrDefault(o => o.GetNode(ap.Uid) != null);
                        var mode = 12;
                        if (accessObject is not null)
                        {
                            var timezoneApi = await _apiFactory.GetTimezoneApi(_root, token);
                            var tzNumber = 0;

                            if (ap.Timezone.IsAlways())
                            {
                                tzNumber = 1;
                            }
                            else
                            {
                                var tz = await _repository.GetLink(_root.DeviceId, (x) => x.OrionTimezoneLinks, x => x.InnerId == ap.Timezone.Uid, token);
                                if (tz is not null)
                                {
                                    tzNumber = tz.OuterId;
                                }
                                else
                                {
                                    var addResponse = await timezoneApi.Create(token, ap.Timezone);
                                    if (!addResponse.Success)
                                    {
                                        return ApiResult<List<TableRaw>>.CreateFrom(new List<TableRaw>(), addResponse);
                                    }
                                    tzNumber = addResponse.Result;
                                }
                                tzNumber = (tzNumber - 1) * 3 + 2;
                            }
                            // Set only for devices whose OrionDeviceType is not 4 and whose
                            // version parameter is at least 220. It decides whether a schedule's
                            // rows spread over the later slots of its block.
                            bool HasSecondRawParam = false;
                            if (accessObject is RunModule.ACS acsObject)
                            {
                                if (acsObject.OrionDeviceType != 4)
                                {
                                    if (acsObject.DrarerexParams.GetParamAsInt32("version") >= 220) //2.20.73 and above
                                    {
                                        HasSecondRawParam = true;
                                    }
                                }
                            }

                            // When the split applies, the main reader row takes the middle slot of
                            // the block: timezone id 2 gives base 5, so this row uses 6. Always
                            // and never schedules, and devices without the split, keep the base
                            // slot.
                            int tz2Number = (!ap.Timezone.IsAlways() && !ap.Timezone.IsNever() && HasSecondRawParam) ? 1 : 0;


                            var raw = GetGroupAccessPointInitialRaws(levelId, mode, accessObject, tzNumber + tz2Number, false);
                            raw.AddRange(alRule is null ? AccessLevelRule.GetDefaultAccessLevelParams() : alRule.GetAccessLevelExParams(false));

                            // The main reader row starts with CONFIG 1; only the non-controller
                            // branch below can change it.
                            var config = 1;

                            if (accessObject is ACS acs)
                            {
                                if (acs.DrarerexParams.GetParamAsInt32("ap_type") == 0)      //controller
                                {
                                    if (acs.OrionDeviceType != 4)
                                    {
                                        // The controller row takes the third slot of the block:
                                        // for base 5 that is slot 7. It is built with the
                                        // controller flag set and CONFIG 1.
                                        int tz3Number = (!ap.Timezone.IsAlways() && !ap.Timezone.IsNever() && HasSecondRawParam) ? 2 : 0;

                                        var controllerRaw = GetGroupAccessPointInitialRaws(levelId, mode, accessObject, tzNumber + tz3Number, true);
                                        controllerRaw.AddRange(alRule is null ? AccessLevelRule.GetDefaultAccessLevelParams() : alRule.GetAccessLevelExParams(false));
                                        controllerRaw.Add(new TableParam("CONFIG", new RPCInt(1)));
                                        raws.Add(new TableRaw(controllerRaw));
                                    }
                                }
                                else
                                {
                                    if (HasSecondRawParam)
                                    {
                                        // Always and never schedules keep the base slot; other
                                        // schedules put the second record at tzNumber + 2.
                                        int secondTzNumber = (ap.Timezone.IsAlways() || ap.Timezone.IsNever()) ? tzNumber : tzNumber + 2;

                                        var secondRaw = GetGroupAccessPointInitialRaws(levelId, mode, accessObject, secondTzNumber, false);
                                        secondRaw.AddRange(alRule is null ? AccessLevelRule.GetDefaultAccessLevelParams() : alRule.GetAccessLevelExParams(false));
                                        // The second reader row is marked with CONFIG 2, while the
                                        // main row keeps CONFIG 1.
                                        secondRaw.Add(new TableParam("CONFIG", new RPCInt(2)));
                                        raws.Add(new TableRaw(secondRaw));
                                    }

                                    // Without the split, no second row is added, and the single
                                    // reader row is marked with CONFIG 3 instead of 1.
                                    if (!HasSecondRawParam)
                                    {
                                        config = 3;
                                    }

                                }
                            }
                            else
                            {
                                config = 0;
                            }

                            // The main reader row is added after any controller or second row, so
                            // in the list the extra row comes first.
                            raw.Add(new TableParam("CONFIG", new RPCInt(config)));
                            raws.Add(new TableRaw(raw));
                        }
                        break;
                    }
                // Groups use mode 17 and always CONFIG 0, with the same timezone slot mapping.
                case "SDK_ORION_GROUP":
                    {
                        var accessObject = allGroups.FirstOrDefault(o => o.Uid == ap.Uid);
                        var mode = 17;

                        if (accessObject is not null)
                        {
                            var timezoneApi = await _apiFactory.GetTimezoneApi(_root, token);
                            var tzNumber = 0;

                            if (ap.Timezone.IsAlways())
                            {
                                tzNumber = 1;
                            }
                            else
                            {
                                var tz = await _repository.GetLink(_root.DeviceId, (x) => x.OrionTimezoneLinks, x => x.InnerId == ap.Timezone.Uid, token);
                                if (tz is not null)
                                {
                                    tzNumber = tz.OuterId;
                                }
                                else
                                {
                                    var addResponse = await timezoneApi.Create(token, ap.Timezone);
                                    if (!addResponse.Success)
                                    {
                                        return ApiResult<List<TableRaw>>.CreateFrom(new List<TableRaw>(), addResponse);
                                    }
                                    tzNumber = addResponse.Result;
                                }
                                tzNumber = (tzNumber - 1) * 3 + 2;
                            }
                            var raw = GetGroupAccessPointInitialRaws(levelId, mode, accessObject, tzNumber, false);
                            raw.AddRange(alRule is null ? AccessLevelRule.GetDefaultAccessLevelParams() : alRule.GetAccessLevelExParams(false));
                            raw.Add(new TableParam("CONFIG", new RPCInt(0)));
                            raws.Add(new TableRaw(raw));
                        }
                    }
                    break;
            }
        }

        // Success is returned even when no access point produced a row.
        return new ApiResult<List<TableRaw>>(true, raws, "");
    }

    /// <summary>
    /// Both the insert in create and the delete in delete build their GROUPS row through this call,
    /// so both refer to the same row for an id.
    /// </summary>
    private TableRaw toOrionGroup(int id)
    {
        return GetGroupTableRaw(id);
    }
}
