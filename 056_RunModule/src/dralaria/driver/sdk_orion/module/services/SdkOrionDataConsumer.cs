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
   private readonly ILogger _logger = logger;
   private readonly IStringLocalizer _localizer = localizer;
   private readonly IOrionRepository _repository = repository;
   private readonly IDataProvider<Person> _personProvider = personProvider;
   private readonly IDataProvider<Level> _levelProvider = levelProvider;
   private readonly IDataProvider<Timezone> _timezoneProvider = timezoneProvider;
   private readonly IOrionApiFactory _apiFactory = apiFactory;
   private readonly RunModule.OrionRoot _root = root;

   /// <summary>
   /// Runs the full upload as a fixed sequence of SDK steps and reports progress after each one. A
   /// failed step is still yielded and the sequence goes on, so the consumer has to inspect each
   /// Progression for an error rather than rely on the enumeration stopping.
   /// </summary>
   public async IAsyncEnumerable<Progression> Upload(
       [EnumeratorCancellation] CancellationToken token)
   {
      // Reporting 0 first lets the caller show that the upload has started before any SDK round
      // trip is made.
      yield return new(0, false, DataError.None, "");

      // Timezone packets are walked here before any key or structure step runs.
      await foreach (var timezonePacket in _root.DataPackets.Where(x => x.Entity == DataEntity.Timezone))
      {
         if (timezonePacket is { Data: DataTransferObject { Id: int timezoneId } })
         {
            var timezone = await _timezoneProvider.Fetch(timezoneId, token);
         }
      }
      // Key synchronization runs before the structural steps and reports 4 on success.
      yield return await SynchronizeKeys(4, await _apiFactory.GetPersonApi(_root, token), token);
      // Deleted key packets are skipped, so only added or changed entries reach the person lookup.
      await foreach (var keyPacket in _root.DataPackets.Where(x => x.Entity == DataEntity.Key))
      {
         if (keyPacket is { Data: DataTransferObject { Id: long personId } })
         {
            if (keyPacket.ChangeType == ChangeType.Deleted) continue;
            // The packet id is a long, but the provider takes an int, so the cast truncates ids
            // above int.MaxValue.
            var keys = await _personProvider.Fetch((int)personId, token);
         }
      }

      // The progress values 65 to 95 rise in call order, so reported progress only grows.
      // Reordering these steps means renumbering them too.
      yield return await CreateAccessPoints(65, await _apiFactory.GetAccessPointApi(_root, token), token);
      yield return await CreatePartitionGroups(70, await _apiFactory.GetPartitionGroupApi(_root, token), token);
      yield return await CreatePartitions(75, await _apiFactory.GetPartitionApi(_root, token), token);
      yield return await CreateReaders(80, await _apiFactory.GetReaderApi(_root, token), token);
      yield return await CreateRelays(85, await _apiFactory.GetRelayApi(_root, token), token);
      yield return await CreateShleifes(90, await _apiFactory.GetShleifApi(_root, token), token);
      yield return await CreateAccessZones(95, await _apiFactory.GetAccessZoneApi(_root, token), token);

      // This step can yield several items. A failure inside it yields once with the error and ends
      // that inner sequence.
      await foreach (var progression in ReadAcsConfiguration(99, await _apiFactory.GetAcsConfigurationApi(_root, token), _root, token))
      {
         yield return progression;
      }

      // Only this final item carries the completion flag set to true, at 100.
      yield return new(100, true, DataError.None, "");
   }

   /// <summary>
   /// On failure this reports 100 along with the SDK error text, so the caller sees the step as
   /// finished but failed. On success it reports the given progress.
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
      return new(progress, false, DataError.None, "");
   }

   /// <summary>
   /// Dispatches on the runtime type of the entity. Every failed SDK call is reported as
   /// NotSupportedProtocolMode, and an unrecognised type is logged and returns the same code. The
   /// API object is fetched from the factory on each call.
   /// </summary>
   public async Task<DataError> CreateEntity<T>(T one, CancellationToken token)
   {
      switch (one)
      {
         case Timezone timezone:
            {
               _logger.LogDebug(LogId, "[{service}] Start: Create timezone {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
               // The disposable writes the "Done" entry when the block is left, so it is logged on
               // the early error returns as well as on success.
               using var _ = Defer.Make(() => _logger.LogDebug(LogId, "[{service}] Done : Create timezone {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint));

               var timezoneApi = await _apiFactory.GetTimezoneApi(_root, token);
               var apiResult = await timezoneApi.Create(token, timezone);
               if (!apiResult.Success)
               {
                  _logger.LogError(LogId, "[{service}] Failed to create timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
                  return DataError.NotSupportedProtocolMode;
               }
               break;
            }

         case Level level:
            {
               _logger.LogDebug(LogId, "[{service}] Start: Create access level {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), level.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
               using var _ = Defer.Make(() => _logger.LogDebug(LogId, "[{service}] Done: Create access level {uid}  {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), level.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint));

               var accessLevelApi = await _apiFactory.GetAccessLevelApi(_root, token);
               var apiResult = await accessLevelApi.Create(token, level);
               if (!apiResult.Success)
               {
                  _logger.LogError(LogId, "[{service}] Failed to create access level {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), level.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
                  return DataError.NotSupportedProtocolMode;
               }

               break;
            }

         case Person person:
            {
               _logger.LogDebug(LogId, "[{service}] Start: Create person {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), person.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
               using var _ = Defer.Make(() => _logger.LogDebug(LogId, "[{service}] Done: Create person {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), person.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint));

               var peopleApi = await _apiFactory.GetPersonApi(_root, token);
               // Biometric attributes are read first and handed to Create. If that read fails, no
               // person is created on the controller.
               var fetchResult = await peopleApi.FetchBiometricAttributes(token, person);
               if (!fetchResult.Success)
               {
                  _logger.LogError(LogId, "[{service}] Failed to fetch biometric attributes {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), person.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, fetchResult.Error);
                  return DataError.NotSupportedProtocolMode;
               }

               var apiResult = await peopleApi.Create(token, person, fetchResult.BiometricAttributesSets);
               if (!apiResult.Success)
               {
                  _logger.LogError(LogId, "[{service}] Failed to create person {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), person.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
                  return DataError.NotSupportedProtocolMode;
               }

               break;
            }
         default:
            {
               _logger.LogError(LogId, "[{service}] The method has not implemented {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), _root.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
               return DataError.NotSupportedProtocolMode;
            }
      }
      return DataError.None;
   }

   /// <summary>
   /// Both values must be the same handled type. A mixed pair, such as a Timezone with a Level,
   /// falls through to the default branch and returns an error. Log entries use the uid of the old
   /// value.
   /// </summary>
   public async Task<DataError> UpdateEntity<T>(T oldOne, T newOne, CancellationToken token)
   {
      switch ((oldOne, newOne))
      {
         case (Timezone tz0, Timezone tz1):
            {
               _logger.LogDebug(LogId, "[{service}] Start: Update timezone {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), tz0.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
               using var _ = Defer.Make(() => _logger.LogDebug(LogId, "[{service}] Done : Update timezone {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), tz0.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint));

               var timezoneApi = await _apiFactory.GetTimezoneApi(_root, token);
               var apiResult = await timezoneApi.Update(token, tz0, tz1);
               if (!apiResult.Success)
               {
                  _logger.LogError(LogId, "[{service}] Failed to update timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), tz0.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
                  return DataError.NotSupportedProtocolMode;
               }
               break;
            }

         case (Level le0, Level le1):
            {
               _logger.LogDebug(LogId, "[{service}] Start: Update access level {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), le0.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
               using var _ = Defer.Make(() => _logger.LogDebug(LogId, "[{service}] Done: Update access level {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), le0.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint));

               var accessLevelApi = await _apiFactory.GetAccessLevelApi(_root, token);
               var apiResult = await accessLevelApi.Update(token, le0, le1);
               if (!apiResult.Success)
               {
                  _logger.LogError(LogId, "[{service}] Failed to update access level {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), le0.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
                  return DataError.NotSupportedProtocolMode;
               }

               break;
            }

         case (Person po0, Person po1):
            {
               _logger.LogDebug(LogId, "[{service}] Start: Update person {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), po0.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
               using var _ = Defer.Make(() => _logger.LogDebug(LogId, "[{service}] Done: Update person {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), po0.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint));

               var peopleApi = await _apiFactory.GetPersonApi(_root, token);
               // Biometric attributes are read for the old record and then passed along with both
               // versions to Update.
               var fetchResult = await peopleApi.FetchBiometricAttributes(token, po0);
               if (!fetchResult.Success)
               {
                  _logger.LogError(LogId, "[{service}] Failed to fetch biometric attributes {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), po0.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, fetchResult.Error);
                  return DataError.NotSupportedProtocolMode;
               }

               var apiResult = await peopleApi.Update(token, po0, po1, fetchResult.BiometricAttributesSets);
               if (!apiResult.Success)
               {
                  _logger.LogError(LogId, "[{service}] Failed to update person {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), po0.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
                  return DataError.NotSupportedProtocolMode;
               }

               break;
            }
         default:
            {
               _logger.LogError(LogId, "[{service}] The method has not implemented {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), _root.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
               return DataError.NotSupportedProtocolMode;
            }
      }
      return DataError.None;
   }

   /// <summary>
   /// There is no default branch here. An entity of any other type makes no SDK call and returns
   /// DataError.None.
   /// </summary>
   public async Task<DataError> DeleteEntity<T>(T one, CancellationToken token)
   {
      switch (one)
      {
         case Timezone timezone:
            {
               _logger.LogDebug(LogId, "[{service}] Start: Delete timezone {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
               using var _ = Defer.Make(() => _logger.LogDebug(LogId, "[{service}] Done : Delete timezone {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint));

               var timezoneApi = await _apiFactory.GetTimezoneApi(_root, token);
               // A timezone is deleted by passing the whole object, while levels and people are
               // deleted by Uid only.
               var apiResult = await timezoneApi.Delete(token, timezone);
               if (!apiResult.Success)
               {
                  _logger.LogError(LogId, "[{service}] Failed to delete timezone {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), timezone.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
                  return DataError.NotSupportedProtocolMode;
               }

               break;
            }

         case Level level:
            {
               _logger.LogDebug(LogId, "[{service}] Start: Delete access level {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), level.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint);
               using var _ = Defer.Make(() => _logger.LogDebug(LogId, "[{service}] Done: Delete access level {uid} {brand} {model} at {endpoint}", nameof(SdkOrionDataConsumer), level.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint));

               var accessLevelApi = await _apiFactory.GetAccessLevelApi(_root, token);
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
               var apiResult = await peopleApi.Delete(token, person.Uid);
               if (!apiResult.Success)
               {
                  _logger.LogError(LogId, "[{service}] Failed to delete person {uid} {brand} {model} at {endpoint}. Reason: {error}", nameof(SdkOrionDataConsumer), person.Uid, "Bolid", "SDK Orion", _root.Transport?.ServerEndPoint, apiResult.Error);
                  return DataError.NotSupportedProtocolMode;
               }

               break;
            }
      }
      return DataError.None;
   }

   /// <summary>
   /// Entry point for single changes. The guards run in order: lost connection, missing transport,
   /// collaboration mode, then non-dynamic ACS. Each guard returns before any SDK call is made.
   /// </summary>
   public async Task<DataError> Update<T>(T oldOne, T newOne, CancellationToken token)
   {
      // when the connection has been lost, we cannot utilize SDK API and have to try later
      var isConnectionLost = _root.ListCurrentStates.StatesCollection.Any(x => x.IsActive && x.State == "CORE_LOST");
      // ConnectionRefused is returned so the change can be retried once the connection is back.
      if (isConnectionLost)
      {
         _logger.LogError(LogId, "[{service}] Connection lost {uid} {brand} {model}", nameof(SdkOrionDataConsumer), _root.Uid, "Bolid", "SDK Orion");
         return DataError.ConnectionRefused;
      }

      if (_root.Transport is null)
      {
         _logger.LogError(LogId, "[{service}] Transport is not initialized yet {uid} {brand} {model}", nameof(SdkOrionDataConsumer), _root.Uid, "Bolid", "SDK Orion");
         return DataError.ConnectionRefused;
      }

      // Collaboration mode and a non-dynamic ACS both return None, so the caller treats the change
      // as applied even though nothing is sent to the controller.
      if (_root.Algorithm == RunModule.OrionRoot.ModuleAlgorithms.Collaboration)
      {
         // for collaboration mode the method is not needed
         return DataError.None;
      }
      if (!_root.IsAcsDynamic)
      {
         return DataError.None;
      }

      // A null old value means create, and a null new value means delete. If both are null, the
      // first arm wins and CreateEntity gets null, which hits its default branch and returns
      // NotSupportedProtocolMode.
      return (oldOne, newOne) switch
      {
         (null, _) => await CreateEntity(newOne, token),
         (_, null) => await DeleteEntity(oldOne, token),
         _ => await UpdateEntity(oldOne, newOne, token)
      };
   }

   /// <summary>
   /// The internal Create and Delete helpers below all use the same shape: one bulk SDK call, a
   /// logged error and an error Progression on failure, or the given progress on success.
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
      return new(progress, false, DataError.None, "");
   }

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
      return new(progress, false, DataError.None, "");
   }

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
      return new(progress, false, DataError.None, "");
   }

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
      return new(progress, false, DataError.None, "");
   }

   /// <summary>
   /// This is the partition-aware variant of relay creation. Upload calls CreateRelays instead.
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
      return new(progress, false, DataError.None, "");
   }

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
      return new(progress, false, DataError.None, "");
   }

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
      return new(progress, false, DataError.None, "");
   }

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
      return new(progress, false, DataError.None, "");
   }

   /// <summary>
   /// Reads the size of the stored configuration first, then streams frames of that size. Each
   /// successful frame is merged into acs.State before the next one is read.
   /// </summary>
   internal async IAsyncEnumerable<Progression> ReadAcsConfiguration(
      float progress,
      AcsConfigurationApi acsConfigurationApi,
      ACS acs,
      [EnumeratorCancellation] CancellationToken token)
   {
      // If the size cannot be read, no frames are requested, and the error is reported at 100.
      var actualSize = await acsConfigurationApi.ReadConfigurationFramesActualSize(token);
      if (!actualSize.Success)
      {
         _logger.LogError(LogId, "[{service}] Failed to get the actual size of ACS configuration {brand} {model} at {endpoint}. Reason: {error}", 
            nameof(SdkOrionDataConsumer), 
            "Bolid", 
            "SDK Orion", 
            _root.Transport?.ServerEndPoint, 
            actualSize.Error);
         yield return new(100, false, DataError.NotSupportedProtocolMode, actualSize.Error);
         yield break;
      }

      _logger.LogDebug(LogId, "[{service}] The actual size of ACS configuration is {actualSize} {brand} {model} at {endpoint}", 
         nameof(SdkOrionDataConsumer), 
         actualSize.Value, 
         "Bolid", 
         "SDK Orion", 
         _root.Transport?.ServerEndPoint);

      await foreach (var readConfiguration in acsConfigurationApi.ReadConfigurationFrames(token, actualSize.Value))
      {
         // A failed frame ends the read. Frames that were merged earlier stay in acs.State, so the
         // state can be partly updated.
         if (!readConfiguration.Success)
         {
            _logger.LogError(LogId, "[{service}] Failed to read ACS configuration {brand} {model} at {endpoint}. Reason: {error}",
               nameof(SdkOrionDataConsumer),
               "Bolid",
               "SDK Orion",
               _root.Transport?.ServerEndPoint,
               readConfiguration.Error);
            yield return new(progress, false, DataError.NotSupportedProtocolMode, readConfiguration.Error);
            yield break;
         }

         await acs.State.SyncConfigScanData(readConfiguration.Objects, token);
         _logger.LogDebug(LogId, "[{service}] ACS configuration has been read and synchronized from the controller, has been deleted from the controller too {brand} {model} at {endpoint}",
            nameof(SdkOrionDataConsumer),
            "Bolid",
            "SDK Orion",
            _root.Transport?.ServerEndPoint);
      }
      // This success item is yielded only after every frame has been read and merged.
      yield return new(progress, false, DataError.None, "");
   }

   /// <summary>
   /// Removes every person on the controller in a single SDK call. A failure is reported at 100.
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
      return new(progress, false, DataError.None, "");
   }

   /// <summary>
   /// Removes every access level on the controller in a single SDK call.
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
      return new(progress, false, DataError.None, "");
   }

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
      return new(progress, false, DataError.None, "");
   }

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
      return new(progress, false, DataError.None, "");
   }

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
      return new(progress, false, DataError.None, "");
   }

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
      return new(progress, false, DataError.None, "");
   }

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
      return new(progress, false, DataError.None, "");
   }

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
      return new(progress, false, DataError.None, "");
   }
}
