/*
 * Synchronizes people, timezones and access levels with a controller reached through the root
 * node's DeviceLogic API. Update routes each single change by its null side: a null old value
 * means create, a null new value means delete, and two values mean a field-by-field update. Upload
 * instead wipes the controller and rebuilds it from the three data providers, yielding progress as
 * it goes. Every path reads the access point map and the default privilege from the root node when
 * it runs, and reports failures as DataError or progress errors rather than throwing. The
 * exception is a missing DeviceLogic, which raises CoreException.
 */
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.rubezh_strazh_driver.module.api.interfaces;
using dralaria.driver.rubezh_strazh_driver.module.consts;
using dralaria.driver.rubezh_strazh_driver.module.mapper;
using dralaria.driver.rubezh_strazh_driver.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_strazh_driver.module.services
{
    public class RubezhStrazhDataConsumer : IDataConsumer
    {
        private readonly ILogger _logger;
        private readonly IStringLocalizer _localizer;
        /// <summary>
        /// The three providers are read only by the full rebuild in Upload, each paged through by
        /// AddEntitesAsync; single-entity changes reach this class through Update instead.
        /// </summary>
        private readonly IDataProvider<Person> _personProvider;
        private readonly IDataProvider<Timezone> _tzProvider;
        private readonly IDataProvider<Level> _accessLevelProvider;
        /// <summary>
        /// Supplies the controller API via DeviceLogic, the child nodes read by
        /// getDeviceAccessPointMap and the settings read by getDefaultPrivilege. DeviceLogic is
        /// read again in every method, so a null value surfaces as CoreException when a call is
        /// made, not at construction.
        /// </summary>
        private readonly RootNode<IRubezhStrazhApi> _root;

        public RubezhStrazhDataConsumer(
            ILogger logger,
            IStringLocalizer stringLocalizer,
            RootNode<IRubezhStrazhApi> root,
            IDataProvider<Person> dataProvider,
            IDataProvider<Timezone> ttimezoneProvider,
            IDataProvider<Level> levelProvider
        )
        {
            _logger = logger;
            _root = root;
            _localizer = stringLocalizer;
            _personProvider = dataProvider;
            _tzProvider = ttimezoneProvider;
            _accessLevelProvider = levelProvider;
        }

        /// <summary>
        /// Picks the operation from which side is null. When both are null, createEntity receives
        /// null, no type case matches, and InvalidEntityTypeId comes back, provided DeviceLogic is
        /// set.
        /// </summary>
        public async Task<DataError> Update<T>(T oldOne, T newOne, CancellationToken token)
        {
            DataError s;

            if (oldOne == null)
            {
                s = await createEntity(newOne, token);
            }
            else if (newOne == null)
            {
                s = await deleteEntity(oldOne, token);
            }
            else
            {
                s = await updateEntity(oldOne, newOne, token);
            }

            return s;
        }

        /// <summary>
        /// Runs as an async iterator, so nothing happens until the caller starts enumerating. Any
        /// failed step yields a single 100% error progression and ends the sequence, leaving the
        /// controller in whatever partial state that step reached. Only the final item carries the
        /// completed flag.
        /// </summary>
        public async IAsyncEnumerable<Progression> Upload([EnumeratorCancellation] CancellationToken cancellationToken)
        {
            // Reported before any API access, so the caller sees 0% even when the DeviceLogic
            // check on the next step throws on the following MoveNext.
            yield return new Progression(0, false, DataError.NONE, "");

            _logger.LogDebug(Constants.LogID, "Upload data started");

            var api = _root.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.ConditionsNotSatisfied);

            // The linked source is disposed by the using declaration when enumeration ends or is
            // abandoned. Cancelling the caller's token cancels every step below.
            using var timeoutCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

            _logger.LogDebug(Constants.LogID, "Clearing existing data started");
            // Clearing must succeed before anything is added; otherwise new records would be mixed
            // with leftovers already on the controller.
            var clearingSuccessful = await clearAllData(api, timeoutCts.Token);
            if (!clearingSuccessful)
            {
                yield return new Progression(100, false, DataError.General, _localizer["msg_clear_failed"]);
                yield break;
            }
            yield return new Progression(15, false, DataError.NONE, "");

            _logger.LogDebug(Constants.LogID, "Clearing existing data completed");

            _logger.LogDebug(Constants.LogID, "Adding predefined records started");
            // Predefined records are added before the provider data. That is why createEntity and
            // the Add steps below skip predefined timezones and the Everywhere and Nowhere levels.
            var predefinedSuccess = await addPredefinedRecords(api, timeoutCts.Token);
            if (!predefinedSuccess)
            {
                yield return new Progression(100, false, DataError.General, _localizer["msg_add_predefined_failed"]);
                yield break;
            }
            yield return new Progression(20, false, DataError.NONE, "");
            _logger.LogDebug(Constants.LogID, "Adding predefined records completed");

            _logger.LogDebug(Constants.LogID, "Adding timezones started");
            var tzResult = await addTimeZones(api, timeoutCts.Token);
            if (!tzResult.Success)
            {
                yield return new Progression(100, false, DataError.General, _localizer["msg_add_timezones_failed"]);
                yield break;
            }
            yield return new Progression(40, false, DataError.NONE, "");
            _logger.LogDebug(Constants.LogID, "Adding timezones completed. Added: {Count}", tzResult.AddedCount);

            _logger.LogDebug(Constants.LogID, "Adding access levels started");
            var levelResult = await addAccessLevels(api, timeoutCts.Token);
            if (!levelResult.Success)
            {
                yield return new Progression(100, false, DataError.General, _localizer["msg_add_levels_failed"]);
                yield break;
            }
            yield return new Progression(60, false, DataError.NONE, "");
            
            _logger.LogDebug(Constants.LogID, "Adding access levels completed. Added: {Count}", levelResult.AddedCount);

            _logger.LogDebug(Constants.LogID, "Adding users started");
            // No progress is yielded after users are added; the next item is the final 100% one.
            var userResult = await addUsers(api, timeoutCts.Token);
            if (!userResult.Success)
            {
                yield return new Progression(100, false, DataError.General, _localizer["msg_add_users_failed"]);
                yield break;
            }
            _logger.LogDebug(Constants.LogID, "Adding users completed. Added: {Count}", userResult.AddedCount);

            _logger.LogDebug(Constants.LogID, "Upload data completed successfully");
            // The message reports the sum of the three counts. For example, 3 timezones, 2 levels
            // and 40 users give 45. Predefined records are not counted.
            yield return new Progression(
                100,
                true,
                DataError.NONE,
                string.Format(_localizer["msg_upload_data_finished"], tzResult.AddedCount + levelResult.AddedCount + userResult.AddedCount));
        }

        /// <summary>
        /// Sends one new entity to the controller. Entities the controller already holds as
        /// predefined, or people without current access, are skipped and count as success. A type
        /// that is not Timezone, Level or Person returns InvalidEntityTypeId.
        /// </summary>
        private async Task<DataError> createEntity<T>(T entity, CancellationToken token)
        {
            var api = _root.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.ConditionsNotSatisfied);

            // One timestamp is used for both the access check and the person built for the API, so
            // the two agree.
            var now = DateTime.UtcNow;
            RubezhApiResult result;

            switch (entity)
            {
                case Timezone tz:
                    {
                        // Predefined timezones were already created by addPredefinedRecords during
                        // Upload, so they are never sent again.
                        if (RubezhMapper.IsPredefinedTimezone(tz)) return DataError.NONE;

                        result = await api.AddTimeZones([tz], token);
                        if (!result.Success)
                        {
                            _logger.LogError(Constants.LogID, "{Error}", result.ErrorMessage);
                        }

                        return result.Success ? DataError.NONE : DataError.General;
                    }
                case Level levelx:
                    {
                        // Everywhere and Nowhere match the full-access and no-access profiles
                        // created by addPredefinedRecords, so they are not added as ordinary
                        // levels.
                        if (levelx.Uid == Level.Everywhere.Uid || levelx.Uid == Level.Nowhere.Uid)
                            return DataError.NONE;

                        // The access point map is rebuilt from the current nodes on each call, so
                        // levels are translated using the present node settings.
                        result = await api.AddAccessLevels([levelx], getDeviceAccessPointMap(), token);
                        if (!result.Success)
                        {
                            _logger.LogError(Constants.LogID, "{Error}", result.ErrorMessage);
                        }

                        return result.Success ? DataError.NONE : DataError.General;
                    }
                case Person p:
                    {
                        var map = getDeviceAccessPointMap();
                        // A person without access at this moment is not stored on the controller
                        // at all; a later update that grants access creates them through
                        // updateEntity.
                        if (!RubezhDataConsumerHelpers.UserHasAccess(p, map, now))
                        {
                            return DataError.NONE;
                        }

                        result = await api.AddPerson([RubezhDataConsumerHelpers.BuildApiPerson(p, now)], getDefaultPrivilege(), token);
                        if (!result.Success)
                        {
                            _logger.LogError(Constants.LogID, "{Error}", result.ErrorMessage);
                        }

                        return result.Success ? DataError.NONE : DataError.General;
                    }
            }

            // Reached only when the entity matches none of the three cases, including a null
            // entity.
            return DataError.InvalidEntityTypeId;
        }

        /// <summary>
        /// The old value's type selects the case, and the new value must be the same type. A
        /// mismatch, such as a Person replaced by a Level, falls through to InvalidEntityTypeId.
        /// </summary>
        private async Task<DataError> updateEntity<T>(T oldOne, T newOne, CancellationToken token)
        {
            var api = _root.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.ConditionsNotSatisfied);

            var now = DateTime.UtcNow;

            switch (oldOne)
            {
                // When a person loses access, they are removed from the controller; when they gain
                // it, they are created there. When they had no access before and still have none,
                // nothing is sent. In every other case, the person's cards and record are
                // synchronized.
                case Person oldPerson when newOne is Person newPerson:
                    {
                        // Both access checks use the same map and the same timestamp, so old and
                        // new states are judged against identical conditions.
                        var map = getDeviceAccessPointMap();
                        var hadAccess = RubezhDataConsumerHelpers.UserHasAccess(oldPerson, map, now);
                        var stillHasAccess = RubezhDataConsumerHelpers.UserHasAccess(newPerson, map, now);

                        // This check must come before the stillHasAccess check; otherwise a person
                        // who just lost access would hit the early return and stay on the
                        // controller.
                        if (hadAccess && !stillHasAccess)
                        {
                            return await deleteEntity(oldPerson, token);
                        }

                        if (!stillHasAccess)
                        {
                            return DataError.NONE;
                        }

                        if (!hadAccess)
                        {
                            return await createEntity(newPerson, token);
                        }

                        return await updatePerson(oldPerson, newPerson, api, token);
                    }

                // Unlike people, levels and timezones are always updated in place; the helpers
                // decide whether anything needs sending.
                case Level oldLevel when newOne is Level newLevel:
                    return await updateLevel(oldLevel, newLevel, api, token);

                case Timezone oldTz when newOne is Timezone newTz:
                    return await updateTimezone(oldTz, newTz, api, token);
            }

            return DataError.InvalidEntityTypeId;
        }

        /// <summary>
        /// Removes one entity from the controller by its identifier. Predefined timezones are
        /// skipped and count as success; unknown types return InvalidEntityTypeId.
        /// </summary>
        private async Task<DataError> deleteEntity<T>(T entity, CancellationToken token)
        {
            var api = _root.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.ConditionsNotSatisfied);

            switch (entity)
            {
                case Timezone tz:
                    {
                        if (RubezhMapper.IsPredefinedTimezone(tz)) return DataError.NONE;

                        // The schedule identifier is derived from the timezone by RubezhMapper,
                        // not taken from a field directly.
                        var scheduleUuid = RubezhMapper.ExtractTimezoneUuid(tz);

                        var resultTz = await api.DeleteSchedule(scheduleUuid, token);
                        if (!resultTz.Success)
                        {
                            _logger.LogError(Constants.LogID, "{Error}", resultTz.ErrorMessage);
                        }

                        return resultTz.Success ? DataError.NONE : DataError.General;
                    }
                case Level level:
                    {
                        // The level Uid is passed through NormalizeUid, so the profile is
                        // addressed in the same form the mapper uses when creating it.
                        var accessProfileUuid = RubezhMapper.NormalizeUid(level.Uid);

                        var resultLevel = await api.DeleteAccessProfile(accessProfileUuid, token);
                        if (!resultLevel.Success)
                        {
                            _logger.LogError(Constants.LogID, "{Error}", resultLevel.ErrorMessage);
                        }

                        return resultLevel.Success ? DataError.NONE : DataError.General;
                    }
                case Person p:
                    {
                        // The staff identifier comes from RubezhMapper.ExtractGuid, which receives
                        // both the person's AdditionalParams and Uid.
                        var uuid = RubezhMapper.ExtractGuid(p.AdditionalParams, p.Uid);

                        var resultPerson = await api.DeleteStaff(uuid, token);
                        if (!resultPerson.Success)
                        {
                            _logger.LogError(Constants.LogID, "{Error}", resultPerson.ErrorMessage);
                        }

                        return resultPerson.Success ? DataError.NONE : DataError.General;
                    }
            }

            return DataError.InvalidEntityTypeId;
        }

        /// <summary>
        /// Sends the whole schedule built from the new timezone, but only when it differs from the
        /// old one.
        /// </summary>
        private async Task<DataError> updateTimezone(Timezone oldTz, Timezone newTz, IRubezhStrazhApi api, CancellationToken token)
        {
            if (RubezhMapper.IsPredefinedTimezone(newTz)) return DataError.NONE;

            // Intervals are compared in order with their default equality. The same intervals in a
            // different order still count as a change and trigger an update.
            if (oldTz.Intervals.SequenceEqual(newTz.Intervals) && oldTz.Name == newTz.Name)
            {
                return DataError.NONE;
            }

            var schedule = RubezhMapper.ToSchedule(newTz);
            var resultTz = await api.UpdateSchedule(schedule, token);
            if (!resultTz.Success)
            {
                _logger.LogError(Constants.LogID, "{Error}", resultTz.ErrorMessage);
            }

            return resultTz.Success ? DataError.NONE : DataError.General;
        }

        /// <summary>
        /// Compares cards by code and applies deletes, then adds, then changed cards, and finally
        /// the staff record. The first failed call returns General and skips all later steps, so
        /// earlier changes stay applied.
        /// </summary>
        private async Task<DataError> updatePerson(Person oldPerson, Person newPerson, IRubezhStrazhApi api, CancellationToken token)
        {
            var privilegeLevel = getDefaultPrivilege();

            // ToDictionary throws ArgumentException if one person yields two cards with the same
            // code. The exception is not caught here.
            var oldCards = RubezhMapper.ToRubezhCards(oldPerson, privilegeLevel).ToDictionary(c => c.Code);
            var newCards = RubezhMapper.ToRubezhCards(newPerson, privilegeLevel).ToDictionary(c => c.Code);

            // Example: old codes {A, B} and new codes {B, C} delete A, add C, and then compare B
            // through HasCardChanged.
            var cardsToDelete = oldCards.Keys.Except(newCards.Keys);
            foreach (var cardCode in cardsToDelete)
            {
                var deleteResult = await api.DeleteCard(cardCode, token);
                if (!deleteResult.Success)
                {
                    _logger.LogError(Constants.LogID, "Failed to delete card {CardCode}: {Error}", cardCode, deleteResult.ErrorMessage);
                    return DataError.General;
                }
            }

            var cardsToAdd = newCards.Keys.Except(oldCards.Keys);
            foreach (var cardCode in cardsToAdd)
            {
                var addResult = await api.AddCard(newCards[cardCode], token);
                if (!addResult.Success)
                {
                    _logger.LogError(Constants.LogID, "Failed to add card {CardCode}: {Error}", cardCode, addResult.ErrorMessage);
                    return DataError.General;
                }
            }

            var cardsToUpdate = newCards.Keys.Intersect(oldCards.Keys);
            foreach (var cardCode in cardsToUpdate)
            {
                var oldCard = oldCards[cardCode];
                var newCard = newCards[cardCode];

                if (RubezhDataConsumerHelpers.HasCardChanged(oldCard, newCard))
                {
                    var updateCardResult = await api.UpdateCard(newCard, token);
                    if (!updateCardResult.Success)
                    {
                        _logger.LogError(Constants.LogID, "Failed to update card {CardCode}: {Error}", cardCode, updateCardResult.ErrorMessage);
                        return DataError.General;
                    }
                }
            }

            // The staff record is sent only when HasPersonChanged reports a difference, so a
            // change that touches only cards makes no staff call.
            if (RubezhDataConsumerHelpers.HasPersonChanged(oldPerson, newPerson))
            {
                var staff = RubezhMapper.ToStaff(newPerson);
                var result = await api.UpdateStaff(staff, token);
                if (!result.Success)
                {
                    _logger.LogError(Constants.LogID, "Failed to update staff {Uid}: {Error}", newPerson.Uid, result.ErrorMessage);
                    return DataError.General;
                }
            }

            return DataError.NONE;
        }

        /// <summary>
        /// Skips the two predefined levels, then sends the full access profile only when
        /// HasLevelChanged detects a difference against the same access point map that is used to
        /// build the profile.
        /// </summary>
        private async Task<DataError> updateLevel(Level oldLevel, Level newLevel, IRubezhStrazhApi api, CancellationToken token)
        {
            if (newLevel.Uid == Level.Everywhere.Uid || newLevel.Uid == Level.Nowhere.Uid)
                return DataError.NONE;

            var deviceAccessPointMap = getDeviceAccessPointMap();
            if (!RubezhDataConsumerHelpers.HasLevelChanged(oldLevel, newLevel, deviceAccessPointMap))
            {
                return DataError.NONE;
            }

            var profile = RubezhMapper.ToAccessProfile(newLevel, deviceAccessPointMap);
            var result = await api.UpdateAccessProfile(profile, token);
            if (!result.Success)
            {
                _logger.LogError(Constants.LogID, "{Error}", result.ErrorMessage);
            }

            return result.Success ? DataError.NONE : DataError.General;
        }

        /// <summary>
        /// Deletes staff one by one, then cards one by one, then clears access profiles and
        /// schedules in bulk. It stops at the first failure, and any exception, including
        /// cancellation, is logged and turned into false.
        /// </summary>
        private async Task<bool> clearAllData(IRubezhStrazhApi api, CancellationToken token)
        {
            try
            {
                var staffUuids = await collectPagedIds<Staff>(api.GetStaffPageAsync, s => s.Uuid, pageSize: 50, maxInitialEmptyPages: 1, token);
                // Ordinal Distinct keeps an identifier that appears on two pages from being
                // deleted twice.
                foreach (var uuid in staffUuids.Distinct(StringComparer.Ordinal))
                {
                    var result = await api.DeleteStaff(uuid, token);
                    if (!result.Success)
                    {
                        _logger.LogError(Constants.LogID, "{Error}", result.ErrorMessage);
                        return false;
                    }
                }

                var cardUuids = await collectPagedIds<RubezhCard>(api.GetCardsPageAsync, c => c.Uuid, pageSize: 50, maxInitialEmptyPages: 1, token);
                foreach (var uuid in cardUuids.Distinct(StringComparer.Ordinal))
                {
                    var result = await api.DeleteCard(uuid, token);
                    if (!result.Success)
                    {
                        _logger.LogError(Constants.LogID, "{Error}", result.ErrorMessage);
                        return false;
                    }
                }

                var resAp = await api.ClearAccessProfiles(token);
                if (!resAp.Success)
                {
                    _logger.LogError(Constants.LogID, "{Error}", resAp.ErrorMessage);
                    return false;
                }

                var resSchedules = await api.ClearSchedules(token);
                if (!resSchedules.Success)
                {
                    _logger.LogError(Constants.LogID, "{Error}", resSchedules.ErrorMessage);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _logger.LogError(Constants.LogID, ex, "Error during data clearing");
                return false;
            }
        }

        /// <summary>
        /// Reads pages starting at 1 until a stop rule fires and returns every identifier in page
        /// order. Stop rules: an empty page after data was seen, too many empty pages before any
        /// data, or a short page after the first. With pageSize 50, pages of 50 and 20 stop after
        /// page 2 with 70 ids. A first page of 20 still requests page 2, which stops the loop when
        /// it comes back empty.
        /// </summary>
        private async Task<List<string>> collectPagedIds<T>(
            Func<int, int, CancellationToken, Task<IReadOnlyList<T>>> getPage,
            Func<T, string> idSelector,
            int pageSize,
            int maxInitialEmptyPages,
            CancellationToken token)
        {
            var ids = new List<string>();
            var seenNonEmptyPage = false;
            var initialEmptyPages = 0;

            for (var page = 1; ; page++)
            {
                var items = await getPage(page, pageSize, token);
                if (items.Count == 0)
                {
                    if (seenNonEmptyPage)
                    {
                        break;
                    }

                    // With maxInitialEmptyPages 1, an empty page 1 is tolerated and page 2 is
                    // tried; if page 2 is empty too, the counter reaches 2 and the loop ends with
                    // no ids.
                    if (++initialEmptyPages > maxInitialEmptyPages)
                    {
                        break;
                    }

                    continue;
                }

                seenNonEmptyPage = true;
                ids.AddRange(items.Select(idSelector));

                // A short first page does not stop the loop; a short later page does, because it
                // is taken as the last page.
                if (items.Count < pageSize && page > 1)
                {
                    break;
                }
            }

            return ids;
        }

        /// <summary>
        /// Adds every timezone from the provider except the predefined ones already created by
        /// addPredefinedRecords.
        /// </summary>
        private async Task<(bool Success, int AddedCount)> addTimeZones(IRubezhStrazhApi api, CancellationToken token)
        {
            return await AddEntitesAsync(_tzProvider, tz => !RubezhMapper.IsPredefinedTimezone(tz), api.AddTimeZones, token);
        }

        private async Task<(bool Success, int AddedCount)> addAccessLevels(IRubezhStrazhApi api, CancellationToken token)
        {
            var ixrarenToRubezh = getDeviceAccessPointMap();
            // The map is built once and captured, so every batch of levels is translated with the
            // same access points.
            return await AddEntitesAsync(_accessLevelProvider, l => l.Uid != Level.Everywhere.Uid && l.Uid != Level.Nowhere.Uid, (items, t) => api.AddAccessLevels(items, ixrarenToRubezh, t), token);
        }

        private async Task<(bool Success, int AddedCount)> addUsers(IRubezhStrazhApi api, CancellationToken token)
        {
            // The time, map and privilege are captured once, so all pages of people are filtered
            // and added under the same conditions.
            var nowUtc = DateTime.UtcNow;
            var map = getDeviceAccessPointMap();
            var privilegeLevel = getDefaultPrivilege();
            return await AddEntitesAsync(_personProvider, p => RubezhDataConsumerHelpers.UserHasAccess(p, map, nowUtc), (items, ct) => api.AddPerson(items, privilegeLevel, ct), token);
        }

        /// <summary>
        /// Streams the provider page by page, filters each page and sends the result in chunks of
        /// Constants.BatchSize. Only successfully sent chunks count as added. For example, if
        /// BatchSize were 100, 250 filtered items would go out as 100, 100 and 50.
        /// </summary>
        private async Task<(bool Success, int AddedCount)> AddEntitesAsync<TModel>(
            IDataProvider<TModel> provider,
            Func<TModel, bool> filter,
            Func<IEnumerable<TModel>, CancellationToken, Task<RubezhApiResult>> apiAddFunc,
            CancellationToken token)
        {
            try
            {
                var totalAdded = 0;

                await foreach (var page in provider.GetAllPaged(token))
                {
                    var filtered = page.Items.Where(filter).ToList();

                    foreach (var chunk in filtered.Chunk(Constants.BatchSize))
                    {
                        var result = await apiAddFunc(chunk, token);
                        if (!result.Success)
                        {
                            _logger.LogError(Constants.LogID, "Failed to add batch of {Model}: {Error}", typeof(TModel).Name, result.ErrorMessage);
                            // A failed batch returns the count of items already sent, and those
                            // items remain on the controller.
                            return (Success: false, AddedCount: totalAdded);
                        }

                        totalAdded += chunk.Length;
                    }
                }

                return (Success: true, AddedCount: totalAdded);
            }
            catch (Exception ex)
            {
                _logger.LogError(Constants.LogID, ex, "Error adding " + typeof(TModel).Name);
                // After an exception the count is reported as 0 even if some batches had already
                // been sent.
                return (Success: false, AddedCount: 0);
            }
        }

        /// <summary>
        /// Creates the fixed records the rest of the class relies on: a predefined schedule, a
        /// full-access profile covering every mapped access point, an empty no-access profile, and
        /// one user with Level.Everywhere. Each step runs only after the previous one succeeded,
        /// and an exception stops the sequence with false.
        /// </summary>
        private async Task<bool> addPredefinedRecords(IRubezhStrazhApi api, CancellationToken token)
        {
            try
            {
                var defaultSchedule = Schedule.CreatePredefined("32464fb7-5429-41c0-97b9-dcbd19ab097b", _localizer);
                var resSchedule = await api.AddPredifined(defaultSchedule, token);
                if (!resSchedule.Success)
                {
                    _logger.LogError(Constants.LogID, "{Error}", resSchedule.ErrorMessage);
                    return false;
                }

                // Several nodes sharing one uuid produce a single entry. Each access point gets an
                // empty ScheduleUuid rather than a reference to a schedule.
                var predefinedAps = getDeviceAccessPointMap()
                    .Values
                    .Distinct(StringComparer.Ordinal)
                    .Select(uuid => new AccessPointSchedule
                    {
                        AccessPointUuid = uuid,
                        ScheduleUuid = "",
                    })
                    .ToList();

                var profileFullAccess = new AccessProfile
                {
                    Uuid = "f4ea1ca5-16b0-4c30-8a73-46b3111f8dd9",
                    Name = _localizer["NameProfileFullAccess"],
                    AccessPoints = predefinedAps
                };

                var resProfile = await api.AddPredifined(profileFullAccess, token);
                if (!resProfile.Success)
                {
                    _logger.LogError(Constants.LogID, "{Error}", resProfile.ErrorMessage);
                    return false;
                }

                // The empty access point list gives this profile no access points at all.
                var profileNoAccess = new AccessProfile
                {
                    Uuid = "1a1116bf-3baf-4d77-8d8e-9f49b76b032d",
                    Name = _localizer["NameProfileNoAccess"],
                    AccessPoints = []
                };

                var resProfile2 = await api.AddPredifined(profileNoAccess, token);
                if (!resProfile2.Success)
                {
                    _logger.LogError(Constants.LogID, "{Error}", resProfile2.ErrorMessage);
                    return false;
                }

                // SerialId is 0. The two timestamps are now and ten years from now, and AccessData
                // holds only Level.Everywhere.
                var staff = new Person
                (
                    Uid: "58033a56-8898-4242-a99d-626957034865",
                    SerialId: 0,
                    Bio: new Bio(_localizer["NameUserSoftwareName"], _localizer["NameUserSoftwareSurname"], string.Empty),
                    Properties: new Properties(false, false, false, DateTime.UtcNow, DateTime.UtcNow.AddYears(10)),
                    AccessData: new AccessData([Level.Everywhere],[]),
                    Department: new Department(),
                    AdditionalParams: new Dictionary<string, object>(), 
                    Vehicles: []
                );

                var resPerson = await api.AddPerson([staff], getDefaultPrivilege(), token);
                if (!resPerson.Success)
                {
                    _logger.LogError(Constants.LogID, "{Error}", resPerson.ErrorMessage);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _logger.LogError(Constants.LogID, ex, "Error adding predefined records");
                return false;
            }
        }

        /// <summary>
        /// Builds the access point map fresh on each call from child nodes of the internal type
        /// "AX_RUBEZH_STRAZH_AP". Each node contributes its Uid paired with its "uuid" setting, or
        /// an empty string when the setting is unset, and the pairs are passed to RubezhMapper.
        /// </summary>
        private IReadOnlyDictionary<string, string> getDeviceAccessPointMap()
        {
            return RubezhMapper.BuildIxrarenToRubezhAccessPointMap(
                        _root.GetNodes()
                             .Where(u => u.InternalType == "AX_RUBEZH_STRAZH_AP")
                             .Select(u => (u.Uid, (string)u.Settings.Get("uuid", string.Empty)))
                    );
        }

        private int getDefaultPrivilege()
        {
            var defaultPrivilegeRaw = _root.Settings.Get("default_privilege_level", 0);
            // Non-positive settings collapse to 0: a setting of -3 gives 0, while 5 stays 5.
            return defaultPrivilegeRaw > 0 ? defaultPrivilegeRaw : 0;
        }
    }
}
