/*
 * Passes access-control changes to an Orion controller through SDK API objects from
 * IOrionApiFactory, and provides step helpers that report progress. Update screens each change
 * against the shared OrionRoot state: an active CORE_LOST state, a missing transport, the
 * collaboration algorithm or a non-dynamic ACS. It then routes the change to create, delete or
 * update, and DeleteEntity handles timezones, access levels and people one at a time. Each helper
 * wraps a single bulk SDK call and turns its result into a Progression. Success gives the caller's
 * progress with DataError.NONE; failure logs and returns DataError.NotSupportedProtocolMode with
 * the API's error text.
 */
using dralaria.boilerplate.data.enumeration;
namespace dralaria.driver.sdk_orion.module.services;

using System.Collections.Generic;
using System.Runtime.CompilerServices;
using global::dralaria.boilerplate.data.model;
using global::dralaria.boilerplate.data.service;
using global::dralaria.driver.sdk_orion.module.interfaces;
using global::dralaria.lib.driver.utility;
using global::dralaria.primitives.poco.interfaces.messages;
using global::dralaria.driver.sdk_orion.module.api;
using global::dralaria.driver.sdk_orion.module.models;
using global::Microsoft.Extensions.Localization;
using global::Microsoft.Extensions.Logging;

using static global::dralaria.driver.sdk_orion.sdk_orion_run.Notices.Driver;
using static global::RunModule.OrionRoot;

using static System.Linq.Enumerable;
using static System.FormattableString;
using ACS = RunModule.ACS;

internal partial class SdkOrionDataConsumer(
   ILogger logger,
   IStringLocalizer localizer,
   IOrionRepository repository,
   IDataProvider<Person> personProvider,
   IDataProvider<Level> levelProvider,
   IDataProvider<Timezone> timezoneProvider,
   IOrionApiFactory apiFactory,
   RunModule.OrionRoot root) : IDataConsumer
{
   /// <summary>
   /// Each primary-constructor parameter is copied into a readonly field, and the methods below use
   /// the fields, so the injected services stay fixed for the life of the consumer.
   /// </summary>
   private readonly ILogger _logger = logger;
   private readonly IStringLocalizer _localizer = localizer;
   private readonly IOrionRepository _repository = repository;
   private readonly IDataProvider<Person> _personProvider = personProvider;
   private readonly IDataProvider<Level> _levelProvider = levelProvider;
   private readonly IDataProvider<Timezone> _timezoneProvider = timezoneProvider;
   private readonly IOrionApiFactory _apiFactory = apiFactory;
   /// <summary>
   /// The root is the shared state every method reads: its Transport endpoint goes into log
   /// entries, its state list, algorithm and IsAcsDynamic flag gate Update, and it is handed to the
   /// factory for each per-entity API.
   /// </summary>
   private readonly RunModule.OrionRoot _root = root;

   /// <summary>
   /// The upload of access data: SynchronizeAccessControlSystem rewrites the controller's objects
   /// and the people its levels name, reporting progress after each step.
   /// </summary>
   public IAsyncEnumerable<Progression> Upload(CancellationToken token) => SynchronizeAccessControlSystem(token);

   /// <summary>
   /// Asks the person API to synchronize keys as one step. Success echoes the caller's progress
   /// with an empty message, so progress 40 gives a Progression of 40 with NONE. Failure logs the
   /// endpoint and error and reports 100 together with the error text.
   /// </summary>
   async ValueTask<Progression> SynchronizeKeys(
      float progress,
      PersonApi personApi,
      CancellationToken token)
   {
      var apiResult = await personApi.SynchronizeKeys(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to synchronize keys {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(100, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }

   /// <summary>
   /// There is no default branch here. An entity of any other type makes no SDK call and returns
   /// DataError.NONE.
   /// </summary>
   public async Task<DataError> DeleteEntity<T>(T one, CancellationToken token)
   {
      // Dispatch is by the runtime type of the argument, not by T, and a null argument fails every
      // type pattern and falls through to NONE.
      switch (one)
      {
         case Timezone timezone:
            {
               _logger.LogDebug(LogId, "[{service}] Start: Delete timezone {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
               // The deferred Done entry is tied to disposal at the end of this block, so it is
               // written on the success path and also after the Failed entry on the early failure
               // return.
               using var _ = Defer.Make(() => _logger.LogDebug(LogId, "[{service}] Done : Delete timezone {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint));

               // The timezone API is requested from the factory on each call, using the shared
               // root.
               var timezoneApi = await _apiFactory.GetTimezoneApi(_root, token);
               // Unlike the access level and person cases, the whole timezone object is passed to
               // Delete rather than only its Uid.
               var apiResult = await timezoneApi.Delete(token, timezone);
               if (!apiResult.Success)
               {
                  _logger.LogError(LogId, "[{service}] Failed to delete timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
                  // Any SDK failure is reported to the caller as NotSupportedProtocolMode; the
                  // API's own error text reaches only the log.
                  return DataError.NotSupportedProtocolMode;
               }

               break;
            }

         case Level level:
            {
               _logger.LogDebug(LogId, "[{service}] Start: Delete access level {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), level.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
               using var _ = Defer.Make(() => _logger.LogDebug(LogId, "[{service}] Done: Delete access level {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), level.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint));

               var accessLevelApi = await _apiFactory.GetAccessLevelApi(_root, token);
               // Access levels are deleted by Uid alone.
               var apiResult = await accessLevelApi.Delete(token, level.Uid);
               if (!apiResult.Success)
               {
                  _logger.LogError(LogId, "[{service}] Failed to delete access level {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), level.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
                  return DataError.NotSupportedProtocolMode;
               }

               break;
            }

         case Person person:
            {
               _logger.LogDebug(LogId, "[{service}] Start: Delete person {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), person.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
               using var _ = Defer.Make(() => _logger.LogDebug(LogId, "[{service}] Done: Delete person {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), person.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint));

               var peopleApi = await _apiFactory.GetPersonApi(_root, token);
               // People, like access levels, are deleted by Uid; a failure returns at once and the
               // Done entry still follows it.
               var apiResult = await peopleApi.Delete(token, person.Uid);
               if (!apiResult.Success)
               {
                  _logger.LogError(LogId, "[{service}] Failed to delete person {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), person.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
                  return DataError.NotSupportedProtocolMode;
               }

               break;
            }
      }
      // Reached after a successful delete or when no case matched the argument's type.
      return DataError.NONE;
   }

   /// <summary>
   /// The guards run in a fixed order, and each early return stops before any API is requested. A
   /// lost connection or a missing transport yields ConnectionRefused, while collaboration mode or
   /// a non-dynamic ACS yields NONE, so the caller sees success with nothing sent. Example: with an
   /// active CORE_LOST state and a set transport the result is ConnectionRefused; the same state
   /// marked inactive lets the check pass.
   /// </summary>
   public async Task<DataError> Update<T>(T oldOne, T newOne, CancellationToken token)
   {
      // when the connection has been lost, we cannot utilize SDK API and have to try later
      var isConnectionLost = _root.ListCurrentStates.StatesCollection.Any(x => x.IsActive && x.State == "CORE_LOST");
      if (isConnectionLost)
      {
         _logger.LogError(LogId, "[{service}] Connection lost {uid} {brand} {model}", nameof(SdkOrionDataConsumer), _root.Uid, "Bolid", "SDK Orion");
         return DataError.ConnectionRefused;
      }

      // A null transport is refused here, before any API is requested, and the failure log leaves
      // out the endpoint since there is none to read.
      if (_root.Transport is null)
      {
         _logger.LogError(LogId, "[{service}] Transport is not initialized yet {uid} {brand} {model}", nameof(SdkOrionDataConsumer), _root.Uid, "Bolid", "SDK Orion");
         return DataError.ConnectionRefused;
      }

      if (_root.Algorithm == RunModule.OrionRoot.ModuleAlgorithms.Collaboration)
      {
         // for collaboration mode the method is not needed
         return DataError.NONE;
      }
      // Only a dynamic ACS goes on to apply single changes; otherwise the change is accepted as
      // NONE without being applied.
      if (!_root.IsAcsDynamic)
      {
         return DataError.NONE;
      }

      // A null old value means create, and a null new value means delete. If both are null, the
      // first arm wins and Create gets null, which matches no case and returns NoError.
      return (oldOne, newOne) switch
      {
         (null, _) => await Create(newOne, token),
         (_, null) => await DeleteEntity(oldOne, token),
         _ => await Update(token, oldOne, newOne)
      };
   }

   /// <summary>
   /// Creates every access point through one bulk call. Failure reports 100 with the API error, and
   /// success passes the given progress through unchanged.
   /// </summary>
   internal async ValueTask<Progression> CreateAccessPoints(
      float progress,
      AccessPointApi accessPointApi,
      CancellationToken token)
   {
      var apiResult = await accessPointApi.CreateAll(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to create all access points {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(100, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }

   /// <summary>
   /// Same pattern for partition groups: one CreateAll call, progress echoed on success, 100 on
   /// failure.
   /// </summary>
   internal async ValueTask<Progression> CreatePartitionGroups(
   float progress,
   PartitionGroupApi partitionGroupApi,
   CancellationToken token)
   {
      var apiResult = await partitionGroupApi.CreateAll(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to create all partition groups {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(100, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }

   /// <summary>
   /// Creates all partitions in one call; failure reports 100 with the API error text.
   /// </summary>
   internal async ValueTask<Progression> CreatePartitions(
   float progress,
   PartitionApi partitionApi,
   CancellationToken token)
   {
      var apiResult = await partitionApi.CreateAll(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to create all partitions {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(100, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }

   /// <summary>
   /// Creates all readers in one call; failure reports 100 with the API error text.
   /// </summary>
   internal async ValueTask<Progression> CreateReaders(
      float progress,
      ReaderApi readerApi,
      CancellationToken token)
   {
      var apiResult = await readerApi.CreateAll(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to create all readers {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(100, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }

   /// <summary>
   /// Uses RelayApi.CreateAllWithPartitions rather than CreateAll, and the caller chooses between
   /// this and CreateRelays. Failure reports 100 with the error text.
   /// </summary>
   internal async ValueTask<Progression> CreateRelaysWithPartitions(
   float progress,
   RelayApi relayApi,
   CancellationToken token)
   {
      var apiResult = await relayApi.CreateAllWithPartitions(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to create all relays with partitions {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(100, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }

   /// <summary>
   /// Plain CreateAll for relays. On failure this step keeps the caller's progress instead of 100,
   /// so the error Progression carries the current percentage.
   /// </summary>
   internal async ValueTask<Progression> CreateRelays(
   float progress,
   RelayApi relayApi,
   CancellationToken token)
   {
      var apiResult = await relayApi.CreateAll(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to create all relays {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(progress, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }

   /// <summary>
   /// Shleifes are created in one call; as with CreateRelays, a failure keeps the given progress
   /// rather than reporting 100.
   /// </summary>
   internal async ValueTask<Progression> CreateShleifes(
      float progress,
      ShleifApi shleifApi,
      CancellationToken token)
   {
      var apiResult = await shleifApi.CreateAll(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to create all shleifes {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(progress, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }

   /// <summary>
   /// Access zones are created in one call, and a failure also keeps the given progress rather than
   /// reporting 100.
   /// </summary>
   internal async ValueTask<Progression> CreateAccessZones(
      float progress,
      AccessZoneApi accessZoneApi,
      CancellationToken token)
   {
      var apiResult = await accessZoneApi.CreateAll(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to create all access zones {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(progress, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }

   /// <summary>
   /// Removes all people through one DeleteAll call; failure reports 100 with the error text,
   /// success echoes the given progress.
   /// </summary>
   internal async ValueTask<Progression> DeletePeoples(
      float progress,
      PersonApi personApi,
      CancellationToken token)
   {
      var apiResult = await personApi.DeleteAll(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to delete people {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(100, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }

   /// <summary>
   /// Removes all access levels in one call; failure reports 100 with the error text.
   /// </summary>
   internal async ValueTask<Progression> DeleteAccessLevels(
      float progress,
      AccessLevelApi accessLevelApi,
      CancellationToken token)
   {
      var apiResult = await accessLevelApi.DeleteAll(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to delete access levels {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(100, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }

   /// <summary>
   /// Removes all access points in one call; failure reports 100 with the error text.
   /// </summary>
   internal async ValueTask<Progression> DeleteAccessPoints(
      float progress,
      AccessPointApi accessPointApi,
      CancellationToken token)
   {
      var apiResult = await accessPointApi.DeleteAll(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to delete access points {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(100, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }

   /// <summary>
   /// Removes all timezones in one call; failure reports 100 with the error text.
   /// </summary>
   internal async ValueTask<Progression> DeleteTimezones(
      float progress,
      TimezoneApi timezoneApi,
      CancellationToken token)
   {
      var apiResult = await timezoneApi.DeleteAll(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to delete timezones {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(100, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }

   /// <summary>
   /// Removes all partition groups in one call; failure reports 100 with the error text.
   /// </summary>
   internal async ValueTask<Progression> DeletePartitionGroups(
      float progress,
      PartitionGroupApi partitionGroupApi,
      CancellationToken token)
   {
      var apiResult = await partitionGroupApi.DeleteAll(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to delete partition groups {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(100, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }

   /// <summary>
   /// Removes all partitions in one call; failure reports 100 with the error text.
   /// </summary>
   internal async ValueTask<Progression> DeletePartitions(
      float progress,
      PartitionApi partitionApi,
      CancellationToken token)
   {
      var apiResult = await partitionApi.DeleteAll(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to delete partitions {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(100, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }

   /// <summary>
   /// Removes all readers in one call; failure reports 100 with the error text.
   /// </summary>
   internal async ValueTask<Progression> DeleteReaders(
      float progress,
      ReaderApi readerApi,
      CancellationToken token)
   {
      var apiResult = await readerApi.DeleteAll(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to delete readers {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(100, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }

   /// <summary>
   /// Removes all relays in one call; failure reports 100 with the error text, success echoes the
   /// given progress.
   /// </summary>
   internal async ValueTask<Progression> DeleteRelays(
      float progress,
      RelayApi relayApi,
      CancellationToken token)
   {
      var apiResult = await relayApi.DeleteAll(token);
      if (!apiResult.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to delete relays {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
         return new(100, false, DataError.NotSupportedProtocolMode, apiResult.Error);
      }
      return new(progress, false, DataError.NONE, "");
   }
}
