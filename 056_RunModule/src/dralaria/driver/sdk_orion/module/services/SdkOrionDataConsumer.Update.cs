/*
 * Applies an update of a person, timezone or access level to one device behind `_root` through the
 * APIs handed out by `_apiFactory`, and returns NoError or DataProcessingFault. A person who no
 * longer matches any of the device's units is deleted from it. Otherwise the first of their levels
 * that touches those units is pushed. Its timezones go first, then the level itself, then the
 * person with the resulting level id, and last their key. Before each create-or-update choice,
 * `_repository` links for the device are looked up: no link means the item is created, and an
 * existing link means it is updated. Each branch stops at the first failed call, logs it and
 * reports DataProcessingFault.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.sdk_orion.module.api;
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.sdk_orion_run;
using dralaria.lib.driver.utility;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.sdk_orion.module.services;

partial class SdkOrionDataConsumer : IDataConsumer
{
    /// <summary>
    /// Both arguments must be the same one of Person, Timezone or Level; only `newOne` is used
    /// after the type check, and any other pair falls through to NoError without touching the
    /// device.
    /// </summary>
    public async ValueTask<DataError> Update<T>(CancellationToken token, T oldOne, T newOne)
    {
        if (oldOne is Person && newOne is Person newPerson)
        {
            _logger.LogDebug(Notices.Driver.LogId, "[{service}] Start: Update person {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), newPerson.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);

            // The End log is wrapped in a disposable by `Defer.Make` and scoped with `using`, so
            // it is tied to leaving this branch, the early returns included.
            using var defer = Defer.Make(() =>
            {
                _logger.LogDebug(Notices.Driver.LogId, "[{service}] End: Update person {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), newPerson.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
            });

            // The units of this device decide both whether the person stays on this controller and
            // which of their levels apply.
            var ownAccessPointUnits = _root.GetNodes().ToList();
            // The person API is fetched before the ownership check because both the delete path
            // and the update path below need it.
            var api = await _apiFactory.GetPersonApi(_root, token);

            // A person who fails `IsOwnPerson` for these units is removed from the device instead
            // of updated, and the method ends here with the delete's outcome.
            if (IsOwnPerson(newPerson, ownAccessPointUnits) is false)
            {
                var deleted = await api.Delete(token, newPerson.Uid);

                if (deleted.Success is false)
                {
                    _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to delete person {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), newPerson.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, deleted.Error);

                    return DataError.DataProcessingFault;
                }
                else return DataError.NoError;
            }

            // The timezone and access-level APIs are only fetched once the person is known to stay
            // on this device.
            var timezones = await _apiFactory.GetTimezoneApi(_root, token);
            var access_levels = await _apiFactory.GetAccessLevelApi(_root, token);

            // Keeps the levels with at least one access point whose Uid equals a unit's Uid. For
            // example, with units A and B, a level with points {C} is dropped and a level with
            // points {B, D} is kept.
            var job_levels = newPerson.AccessData.Levels.Where(x => ownAccessPointUnits.Any(y => x.AccessPoints.Any(a => a.Uid == y.Uid))).ToList();
            // Only the first matching level is used, so a person is given at most one level on
            // this device.
            var own_level = job_levels.FirstOrDefault();

            // With no matching level, nothing more is sent to the device for this person and the
            // method returns NoError.
            if (own_level is {})
            {
                // An everywhere level needs only the shared timezone linked as "always", and it is
                // created just when that link is missing.
                if (own_level.IsEverywhere())
                {
                    var timezoneLink = await _repository.GetLink(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == "always", token);

                    if (timezoneLink is null)
                    {
                        var created = await timezones.CreateAlways(token);

                        if (created.Success is false)
                        {
                            _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "always", "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, created.Error);

                            return DataError.DataProcessingFault;
                        }
                    }
                }
                else
                {
                    // Several access points can share a timezone, so they are reduced to one per
                    // Uid. Two points on timezone T lead to a single create or update of T.
                    var timezonesUid = own_level.AccessPoints.Select(y => y.Timezone)
                                                             .DistinctBy(x => x.Uid);

                    foreach (var timezone in timezonesUid)
                    {
                        // In this branch an always timezone is not pushed by its own Uid. It maps
                        // to the shared "always" timezone, which is created when its link is
                        // missing, and the loop moves on.
                        if (timezone.IsAlways())
                        {
                            var timezoneLink = await _repository.GetLink(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == "always", token);

                            if (timezoneLink is null)
                            {
                                var created = await timezones.CreateAlways(token);

                                if (created.Success is false)
                                {
                                    _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, created.Error);

                                    return DataError.DataProcessingFault;
                                }
                            }

                            continue;
                        }

                        // A stored link for this Uid means the device already has the timezone, so
                        // it is updated; without one it is created.
                        var added = await _repository.GetLink(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == timezone.Uid, token);

                        var timezoneResult = added is null
                            ? await timezones.Create(token, timezone)
                            : await timezones.Update(token, timezone);

                        if (timezoneResult.Success is false)
                        {
                            _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to update timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, timezoneResult.Error);

                            return DataError.DataProcessingFault;
                        }
                    }
                }

                // Holds the device-side level id passed to the person update; it is set on every
                // path that reaches that call.
                var accessLevelId = 0;

                // Checked again here, separately from the timezone step above, because the level
                // id comes from a different place in each case.
                if (own_level.IsEverywhere())
                {
                    var accessLevelLink = await _repository.GetLink(_root.DeviceId, x => x.OrionAccessLevelLinks, x => x.InnerId == "everywhere", token);

                    // When the "everywhere" link is missing, the group is created first and then
                    // the levels, and a failure of either stops the update.
                    if (accessLevelLink is null)
                    {
                        var groupCreated = await access_levels.CreateEverywhereGroup(token);

                        if (groupCreated.Success is false)
                        {
                            _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create everywhere group {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, groupCreated.Error);

                            return DataError.DataProcessingFault;
                        }

                        var levelCreated = await access_levels.CreateEverywhereLevels(token);

                        if (levelCreated.Success is false)
                        {
                            _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create everywhere access levels {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, levelCreated.Error);

                            return DataError.DataProcessingFault;
                        }
                    }

                    // An everywhere level always uses the fixed id 2 and takes no id from the
                    // device call.
                    accessLevelId = 2;
                }
                else
                {
                    // For an ordinary level, the link lookup chooses Create or Update, and the id
                    // returned by that call becomes the person's level id.
                    var accessLevelLink = await _repository.GetLink(_root.DeviceId, x => x.OrionAccessLevelLinks, x => x.InnerId == own_level.Uid, token);

                    var accessLevelResult = accessLevelLink is null
                        ? await access_levels.Create(token, own_level)
                        : await access_levels.Update(token, own_level);

                    if (accessLevelResult.Success is false)
                    {
                        _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to update access level {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), own_level.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, accessLevelResult.Error);

                        return DataError.DataProcessingFault;
                    }
                    else accessLevelId = accessLevelResult.Result;
                }

                // Runs only after the timezones and the level exist on the device, since the
                // person refers to the level by `accessLevelId`.
                var result = await api.Update(token, newPerson, accessLevelId);

                if (result.Success is false)
                {
                    _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to update person {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), newPerson.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result.Error);

                    return DataError.DataProcessingFault;
                }

                // The key is synchronised from the result of the person update, so it runs only
                // after that update has succeeded.
                var key = await api.SynchronizeKey(result.Result, token);

                if (key.Success is false)
                {
                    _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to synhronize key {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), newPerson.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, key.Error);

                    return DataError.DataProcessingFault;
                }
            }
        }
        else if (oldOne is Timezone && newOne is Timezone newTimezone)
        {
            // A timezone update calls Update directly, with no link lookup and no create path.
            _logger.LogDebug(Notices.Driver.LogId, "[{service}] Start: Update timezone {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), newTimezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);

            using var defer = Defer.Make(() =>
            {
                _logger.LogDebug(Notices.Driver.LogId, "[{service}] End: Update timezone {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), newTimezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
            });

            var timezones = await _apiFactory.GetTimezoneApi(_root, token);
            var updated = await timezones.Update(token, newTimezone);

            if (updated.Success is false)
            {
                _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to update timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), newTimezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, updated.Error);

                return DataError.DataProcessingFault;
            }
        }
        else if (oldOne is Level && newOne is Level newLevel)
        {
            _logger.LogDebug(Notices.Driver.LogId, "[{service}] Start: Update access level {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), newLevel.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);

            using var defer = Defer.Make(() =>
            {
                _logger.LogDebug(Notices.Driver.LogId, "[{service}] End: Update access level {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), newLevel.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
            });

            var timezones = await _apiFactory.GetTimezoneApi(_root, token);

            // Before a level is updated, its timezones are brought onto the device: only the
            // shared "always" one for an everywhere level, or each distinct timezone of its access
            // points otherwise.
            if (newLevel.IsEverywhere())
            {
                var timezoneLink = await _repository.GetLink(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == "always", token);

                if (timezoneLink is null)
                {
                    var created = await timezones.CreateAlways(token);

                    if (created.Success is false)
                    {
                        _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "always", "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, created.Error);

                        return DataError.DataProcessingFault;
                    }
                }
            }
            else
            {
                var timezonesUid = newLevel.AccessPoints.Select(y => y.Timezone)
                                                        .DistinctBy(x => x.Uid);

                // Unlike the person branch, always timezones get no special case here, and every
                // distinct timezone goes through the link-based Create or Update.
                foreach (var timezone in timezonesUid)
                {
                    var added = await _repository.GetLink(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == timezone.Uid, token);

                    var timezoneResult = added is null
                        ? await timezones.Create(token, timezone)
                        : await timezones.Update(token, timezone);

                    if (timezoneResult.Success is false)
                    {
                        _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to update timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, timezoneResult.Error);

                        return DataError.DataProcessingFault;
                    }
                }
            }

            // The level itself is always updated, never created, even when it is an everywhere
            // level. This runs only after all of its timezones succeeded.
            var access_levels = await _apiFactory.GetAccessLevelApi(_root, token);

            var accessLevelResult = await access_levels.Update(token, newLevel);

            if (accessLevelResult.Success is false)
            {
                _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to update access level {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), newLevel.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, accessLevelResult.Error);

                return DataError.DataProcessingFault;
            }
        }

        // Reached after any branch finishes without a failure, and also for argument pairs that
        // match none of the three types.
        return DataError.NoError;
    }
}
