/*
 * Pushes one newly created entity to the device behind _root, picking the branch by the runtime
 * type of the argument: a Timezone, an access Level or a Person. Each branch first asks
 * _repository for an existing link on _root.DeviceId, matched by InnerId. It calls the matching
 * API from _apiFactory only when no link is found. Dependencies are made available in order:
 * timezones before the access level whose access points use them, and the access level before the
 * person who gets its outer id. Every failed API call is logged and returns DataError.IoFatal at
 * once, and earlier steps are not undone here.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.adapter;
using dralaria.driver.sdk_orion.module.api;
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.module.models;
using dralaria.driver.sdk_orion.sdk_orion_run;
using dralaria.lib.driver.utility;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.sdk_orion.module.services;

internal partial class SdkOrionDataConsumer : IDataConsumer
{
    /// <summary>
    /// Null and any type without a case match nothing and reach the final NoError return. So
    /// NoError means either success or an input this method does not handle, and callers cannot
    /// tell which from the result alone.
    /// </summary>
    public async Task<DataError> Create<T>(T? one, CancellationToken token = default)
    {
        switch (one)
        {
            case Timezone timezone:
            {
                // The doubled braces inside the interpolated string come out as single braces, so
                // the message template matches the Finish one, and the uid, brand, model and
                // endpoint arguments still fill its placeholders.
                _logger.LogDebug(Notices.Driver.LogId, $"[{{service}}] Start: Create timezone {{uid}} {{brand}} {{model}} at {{endpoint}}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
                // The object returned by Defer.Make is disposed whenever this case block is left,
                // including through the IoFatal returns below, so the Finish message is tied to
                // every exit path.
                using var _ = Defer.Make(() =>
                {
                    _logger.LogDebug(Notices.Driver.LogId, "[{service}] Finish: Create timezone {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
                });

                var timezoneApi = await _apiFactory.GetTimezoneApi(_root, token);

                // The always timezone is tracked under the fixed InnerId "always" rather than its
                // Uid. It is built by CreateAlways without passing the timezone object, so all
                // always timezones share one device entry.
                if (timezone.IsAlways()) // always time zone support special case
                {
                    var link = await _repository.GetLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == "always", token);
                    // When a link is found, nothing is sent and the case ends with NoError, so
                    // creating an already known timezone again succeeds quietly.
                    if (link == null) // always time zone does not exist
                    {
                        var result = await timezoneApi.CreateAlways(token);
                        if (!result.Success)
                        {
                            _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result.Error);
                            return DataError.IoFatal;
                        }
                    }
                }
                else
                {
                    // Ordinary timezones are matched by their own Uid, so a timezone whose link
                    // already exists is never sent a second time.
                    var link = await _repository.GetLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == timezone.Uid, token);
                    if (link == null)
                    {
                        var result = await timezoneApi.Create(token, timezone);
                        if (!result.Success)
                        {
                            _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result.Error);
                            return DataError.IoFatal;
                        }
                    }
                }
                break;
            }
            // Level creation first fails on a duplicate, then makes sure every timezone the level
            // needs exists, and only then creates the level itself.
            case Level level:
            {
                _logger.LogDebug(Notices.Driver.LogId, $"[{{service}}] Start: Create access level {{uid}} {{brand}} {{model}} at {{endpoint}}", nameof(SdkOrionDataConsumer), level.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
                using var _ = Defer.Make(() =>
                {
                    _logger.LogDebug(Notices.Driver.LogId, "[{service}] Finish: Create access level {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), level.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
                });

                var accessLevelApi = await _apiFactory.GetAccessLevelApi(_root, token);

                var foundAccessLevel = await _repository.GetLink<OrionAccessLevelLink>(_root.DeviceId, x => x.OrionAccessLevelLinks, x => x.InnerId == level.Uid, token);
                // Unlike timezones, an access level that already has a link is treated as an error
                // rather than skipped.
                if (foundAccessLevel != null)
                {
                    _logger.LogError(Notices.Driver.LogId, "[{0}] Access level already exists {1} {2} {3} at {4}", nameof(SdkOrionDataConsumer), level.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
                    return DataError.IoFatal;
                }

                var timezoneApi = await _apiFactory.GetTimezoneApi(_root, token);

                // An everywhere level needs only the shared always timezone. The timezones of its
                // individual access points are not looked up in this branch.
                if (level.IsEverywhere())
                {
                    // check if "always" timezone exists
                    var link = await _repository.GetLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == "always", token);
                    if (link == null) // always time zone does not exist
                    {
                        var result = await timezoneApi.CreateAlways(token);
                        if (!result.Success)
                        {
                            _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "always", "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result.Error);
                            return DataError.IoFatal;
                        }
                    }
                }
                else
                {
                    // sequentially make available required timezones
                    foreach (var timezone in level.AccessPoints.Select(y => y.Timezone).DistinctBy(x => x.Uid))
                    {
                        // tz always creates platform independently
                        switch (timezone.IsAlways())
                        {
                            // The switch runs once per distinct timezone Uid, keeping the first
                            // timezone seen for each. For example, access points with timezones A,
                            // A and B lead to two lookups, one for A and one for B. An always
                            // timezone met here reuses the shared "always" link and creation call.
                            case true:
                            {
                                var link = await _repository.GetLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == "always", token);
                                if (link == null) // always time zone does not exist
                                {
                                    var result = await timezoneApi.CreateAlways(token);
                                    if (!result.Success)
                                    {
                                        _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result.Error);
                                        return DataError.IoFatal;
                                    }
                                }
                                break;
                            }
                            default:
                            {
                                // Only timezones with no link yet are created, one awaited call at
                                // a time, and the first failure stops the loop before any later
                                // timezone or the level is touched.
                                var link = await _repository.GetLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == timezone.Uid, token);
                                if (link == null) // required timezone does not exist
                                {
                                    var result = await timezoneApi.Create(token, timezone);
                                    if (!result.Success)
                                    {
                                        _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result.Error);
                                        return DataError.IoFatal;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }

                // By this point every timezone lookup or creation for the level has succeeded, so
                // the level is created against timezones the device already holds.
                var result2 = await accessLevelApi.Create(token, level);
                if (!result2.Success)
                {
                    _logger.LogError(Notices.Driver.LogId, "[{0}] Failed to create access level {1} {2} {3} at {4}. Reason: {error}", nameof(SdkOrionDataConsumer), level.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result2.Error);
                    return DataError.IoFatal;
                }
                break;
            }
            case Person person:
            {
                // The units of this device are its own access point units. A person with no level
                // touching one of them is skipped with NoError, so nothing is written to this panel
                // for them.
                var ownAccessPointUnits = _root.GetNodes().ToList();
                // The node list is built with ToList so the same list feeds IsOwnPerson and the
                // level filter below without enumerating _root.GetNodes() twice.
                if (!IsOwnPerson(person, ownAccessPointUnits)) return DataError.NoError;

                _logger.LogDebug(Notices.Driver.LogId, $"[{{service}}] Start: Create person {{uid}} {{brand}} {{model}} at {{endpoint}}", nameof(SdkOrionDataConsumer), person.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
                using var _ = Defer.Make(() =>
                {
                    _logger.LogDebug(Notices.Driver.LogId, $"[{{service}}] Finish: Create person {{uid}} {{brand}} {{model}} at {{endpoint}}", nameof(SdkOrionDataConsumer), person.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
                });

                var personApi = await _apiFactory.GetPersonApi(_root, token);
                var timezoneApi = await _apiFactory.GetTimezoneApi(_root, token);
                var accessLevelApi = await _apiFactory.GetAccessLevelApi(_root, token);
                // A level is kept when at least one of its access points has a Uid equal to the
                // Uid of one of this device's nodes. For example, with levels L1 (access points on
                // other devices only) and L2 (one access point matching a node), the result is
                // [L2].
                var levels = person.AccessData.Levels.Where(x => ownAccessPointUnits.Select(y => y.Uid).Any(y => x.AccessPoints.Any(z => z.Uid == y))).ToList();
                // Only the first matching level, in the order of person.AccessData.Levels, is
                // written. Any further matching levels are ignored.
                var uidLevel = levels.FirstOrDefault(); // only one level supported for now.
                // A person with no level on this device ends here with NoError. Nothing is sent,
                // and the deferred Finish message is still logged.
                if (uidLevel == null) return DataError.NoError;

                // first, make sure that all required timezones are available
                if (uidLevel.IsEverywhere())
                {
                    // check if "always" timezone exists
                    var link = await _repository.GetLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == "always", token);
                    // This is the same always timezone check as in the level branch, because the
                    // person's level may not have been created through this method yet.
                    if (link == null) // always time zone does not exist
                    {
                        var result = await timezoneApi.CreateAlways(token);
                        if (!result.Success)
                        {
                            _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "always", "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result.Error);
                            return DataError.IoFatal;
                        }
                    }
                }
                else
                {
                    // sequentially make available required timezones
                    foreach (var timezone in uidLevel.AccessPoints.Select(y => y.Timezone).DistinctBy(x => x.Uid))
                    {
                        // tz always creates platform independently
                        switch (timezone.IsAlways())
                        {
                            // An always timezone among the access points is resolved through the
                            // shared "always" link, not through its own Uid.
                            case true:
                            {
                                var link = await _repository.GetLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == "always", token);
                                if (link == null) // always time zone does not exist
                                {
                                    var result = await timezoneApi.CreateAlways(token);
                                    if (!result.Success)
                                    {
                                        _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "always", "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result.Error);
                                        return DataError.IoFatal;
                                    }
                                }
                                break;
                            }
                            default:
                            {
                                // The remaining timezones are created one by one if they have no
                                // link. A failure returns before the access level or the person is
                                // created.
                                var link = await _repository.GetLink<OrionTimezoneLink>(_root.DeviceId, x => x.OrionTimezoneLinks, x => x.InnerId == timezone.Uid, token);
                                if (link == null) // required timezone does not exist
                                {
                                    var result = await timezoneApi.Create(token, timezone);
                                    if (!result.Success)
                                    {
                                        _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result.Error);
                                        return DataError.IoFatal;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }

                // The everywhere branch below never assigns this variable, so a person with an
                // everywhere level is always created with 2. Only the other branch replaces it
                // with a real outer id.
                var outerUidAccessLevel = 2;
                if (uidLevel.IsEverywhere())
                {
                    // check if "everywhere" access level group exists
                    var link = await _repository.GetLink<OrionAccessLevelLink>(_root.DeviceId, x => x.OrionAccessLevelLinks, x => x.InnerId == "everywhere", token);
                    // If no "everywhere" link exists, the group is created first and the
                    // everywhere levels second. If the second call fails, the group from the first
                    // call is not removed here.
                    if (link == null) // everywhere access level group does not exist
                    {
                        var result = await accessLevelApi.CreateEverywhereGroup(token);
                        if (!result.Success)
                        {
                            _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create everywhere group {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result.Error);
                            return DataError.IoFatal;
                        }

                        result = await accessLevelApi.CreateEverywhereLevels(token);
                        if (!result.Success)
                        {
                            _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create everywhere access levels {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result.Error);
                            return DataError.IoFatal;
                        }
                    }
                    else
                    {
                        // An existing everywhere group needs no work. This message logs the
                        // person's level Uid, although the lookup used the fixed InnerId
                        // "everywhere".
                        _logger.LogDebug(Notices.Driver.LogId, "[{service}] Access level already exists {uid} {model} {brand} at {endpoint}", nameof(SdkOrionDataConsumer), uidLevel.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
                    }
                }
                else
                {
                    // Here the person's own level is looked up by its Uid. A missing level is
                    // created on the spot instead of failing, unlike the duplicate rule in the
                    // Level branch.
                    var link = await _repository.GetLink<OrionAccessLevelLink>(_root.DeviceId, x => x.OrionAccessLevelLinks, x => x.InnerId == uidLevel.Uid, token);
                    if (link == null)
                    {
                        var result = await accessLevelApi.Create(token, uidLevel);
                        if (!result.Success)
                        {
                            _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create access level {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), uidLevel.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result.Error);
                            return DataError.IoFatal;
                        }

                        // The outer id returned by the create call is used directly, without
                        // reading back the link, and is then passed to the person creation.
                        outerUidAccessLevel = result.Result;
                    }
                    else
                    {
                        // The level already exists, so its stored OuterId is reused for the
                        // person.
                        outerUidAccessLevel = link.OuterId;
                    }
                }

                // The person is created only after the timezones and access level exist, and it
                // carries the outer id chosen above.
                var result2 = await personApi.Create(token, person, outerUidAccessLevel);
                if (!result2.Success)
                {
                    _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to create person {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), person.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result2.Error);
                    return DataError.IoFatal;
                }

                // The value returned by the person creation is what SynchronizeKey receives. If
                // this step fails, the person created just before is not removed here.
                var result3 = await personApi.SynchronizeKey(result2.Result, token);
                if (!result3.Success)
                {
                    _logger.LogError(Notices.Driver.LogId, "[{service}] Failed to synhronize key {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), person.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, result3.Error);
                    return DataError.IoFatal;
                }
                break;
            }

        }
        // This return is reached by all successful branches and by any input that no case matched.
        return DataError.NoError;
    }
}
