/*
 * Deletes every shleif and every access zone through their APIs and decides whether a person
 * belongs to this device. Both delete methods share one pattern: on failure they log the error
 * with the transport endpoint and return a Progression with progress 100, ReaderError and the
 * API's error text; on success they return the caller's progress with no error. IsOwnPerson is a
 * static check that uses no instance state.
 */
using System.Security.Cryptography;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.adapter.interfaces;
using dralaria.driver.sdk_orion.module.api;
using dralaria.driver.sdk_orion.module.models;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.sdk_orion.module.services;

using static sdk_orion_run.Notices.Driver;
using RunModule;
using module.service;

internal partial class SdkOrionDataConsumer : IDataConsumer
{
    internal async ValueTask<Progression> DeleteShleifes(float progress, ShleifApi shleifApi, CancellationToken token)
    {
        var result = await shleifApi.DeleteAll(token);
        if (!result.Success)
        {
            _logger.LogError(
                LogId,
                "[{service}] Failed to delete shleifes {brand} {model} at {endpoint}. Reason: {error}",
                nameof(SdkOrionDataConsumer),
                "Bolid",
                "SDK Orion",
                _root.Transport?.ServerEndPoint,
                result.Error);
            // On failure the caller's progress is ignored and replaced by 100, so the caller can
            // tell a failure from a normal step by the error code.
            return new Progression(100, false, DataError.ReaderError, result.Error);
        }

        // On success the caller's progress value comes back unchanged, with an empty message.
        return new Progression(progress, false, DataError.NONE, "");
    }

    internal async ValueTask<Progression> DeleteAccessZones(float progress, AccessZoneApi accessZoneApi, CancellationToken token)
    {
        var result = await accessZoneApi.DeleteAll(token);
        if (!result.Success)
        {
            _logger.LogError(
                LogId,
                "[{service}] Failed to delete access zones {brand} {model} at {endpoint}. Reason: {error}",
                nameof(SdkOrionDataConsumer),
                "Bolid",
                "SDK Orion",
                _root.Transport?.ServerEndPoint,
                result.Error);
            return new Progression(100, false, DataError.ReaderError, result.Error);
        }

        return new Progression(progress, false, DataError.NONE, "");
    }

    /// <summary>
    /// Returns true only when the person has at least one identifier, owns at least one of the
    /// given units, is not blocked, and has either no expiry or an expiry still in the future; each
    /// failed check returns false at once.
    /// </summary>
    internal static bool IsOwnPerson(
        Person person,
        IEnumerable<IUnit> accessPointUnits)
    {
        // The time is taken in UTC. Because the test below is >=, a person whose Expired equals
        // now already counts as expired.
        var now = DateTime.UtcNow;
        
        if (!(person.AccessData.Identifiers.Any()))
        {
            return false;
        }
        
        // Only whether this list is empty is used afterwards.
        var ownAccessPointUnits = accessPointUnits
            .Where(x => person.IsOwner(x.Uid))
            .ToList();
        
        if (!ownAccessPointUnits.Any())
        {
            return false;
        }

        if (person.Properties.IsBlocked)
        {
            return false;
        }

        if (person.Properties.Expired.HasValue && now >= person.Properties.Expired)
        {
            return false;
        }

        return true;
    }
}
