/*
 * Streams events for the branch children of a unit by polling a remote service every two seconds.
 * GetEvents loads the device's stored branch records once, then on each pass asks, for every
 * branch, for card, controller and door log entries, attendance data and alarms newer than that
 * branch's last event id. It yields those events and stores the highest yielded id back through
 * the repository. Category log queries go through the base Api, while alarm, attendance and
 * latest-alarm-id queries go through a MonitoringApi built from the same service client and
 * logger.
 */
using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.api.models;
using dralaria.driver.solderel.module.api.models.data_contracts.security;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.interfaces;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;

namespace dralaria.driver.solderel.module.api.impl;

public sealed class EventApi : BaseApi, IEventApi
{
     #region Fields

     private readonly SoldeRelDevice _device;

     private readonly IIDCubeRepository _repository;

     private readonly IMonitoringApi _monitoringApi;

     /// <summary>
     /// Branch records matched by ApiId, ApiName and CompanyName. The list is replaced from the
     /// repository at the start of each GetEvents call and grows when a branch has no stored
     /// record.
     /// </summary>
     private List<SoldeRelBranch> _cachedBranches;

     #endregion

     #region Constructors

     public EventApi(IWebServiceApi api, SoldeRelDevice device, IIDCubeRepository repository, ILogger logger)
          : base(api, logger)
     {
          _device = device;
          _repository = repository;
          _cachedBranches = new List<SoldeRelBranch>();
          _monitoringApi = new MonitoringApi(api, logger);
     }

     #endregion

     #region Methods

     public async IAsyncEnumerable<SoldeRelEvent> GetEvents(IUnit root, [EnumeratorCancellation] CancellationToken token)
     {
          // This replaces the whole in-memory list, so a record created by an earlier call but
          // never stored through UpdateBranch is dropped here.
          _cachedBranches = await getCachedBranches(_device, token);
          var branches = root.GetChildren().Where(x => x is IBranch).Cast<IBranch>();

          while (!token.IsCancellationRequested)
          {
               var alarmsFetched = false;

               foreach (var branch in branches)
               {
                    // A branch with no stored record gets a new in-memory one, which reaches the
                    // repository only once its LastId changes below.
                    var cachedBranch = getCachedBranch(branch) ?? createCachedBranch(branch);
                    var lastId = cachedBranch.LastId;

                    Logger.LogTrace(Driver.LogId, "Last event id for branch {0} is {1}", branch.ApiName, lastId);

                    // All five sources share one lastId, so it is treated as a single event number
                    // sequence across categories. Events logged after this largest id wait for the
                    // next pass, so a later call's higher id does not skip one an earlier call missed.
                    var maxId = (await _monitoringApi.GetLastAlarmId(token)).Result;
                    var cardEvents = await getCardEvents(branch, lastId, token);
                    var controllerEvents = await getControllerEvents(branch, lastId, token);
                    var doorEvents = await getDoorEvents(branch, lastId, token);
                    var attendanceEvents = await getAttendanceData(branch, lastId, token);
                    // Alarms take only lastId, not the branch, so they are fetched once per pass
                    // and merged into the stream of the first branch.
                    var alarmEvents = alarmsFetched
                                           ? Enumerable.Empty<SoldeRelEvent>()
                                           : (await getAlarms(lastId, token)).Result;
                    alarmsFetched = true;

                    // The query is deferred, so Any and Max below evaluate it again, with the
                    // maxId filter applied each time.
                    var lastEvents = cardEvents.Result
                                               .Concat(controllerEvents.Result)
                                               .Concat(doorEvents.Result)
                                               .Concat(attendanceEvents.Result)
                                               .Concat(alarmEvents)
                                               .Where(e => e.EventId <= maxId);

                    // Events are yielded before the new id is stored, so a consumer that stops
                    // mid-branch receives them again on the next call, starting from the stored
                    // id.
                    foreach (var e in lastEvents)
                    {
                         yield return e;
                    }

                    // For example, with lastId 100, fetched ids 101 and 105 and maxId 104, only
                    // 101 is yielded and becomes the new id. Event 105 is picked up on a later
                    // pass. If nothing passes the filter, lastId is kept.
                    var newLastId = lastEvents.Any() ? lastEvents.Max(e => e.EventId) : lastId;

                    // The repository is written only when the id moved, not on every two-second
                    // pass.
                    if (lastId != newLastId)
                    {
                         cachedBranch.LastId = newLastId;

                         await _repository.UpdateBranch(cachedBranch, token);
                    }
               }

               // On cancellation Task.Delay throws, so the stream ends with a cancellation
               // exception rather than by leaving the loop.
               await Task.Delay(2000, token);
          }
     }

     /// <summary>
     /// This and the next two methods only log the branch and delegate to getEventByCategory with a
     /// fixed category.
     /// </summary>
     private async Task<IApiResult<IEnumerable<SoldeRelEvent>>> getCardEvents(IBranch branch,
                                                                                       long lastId,
                                                                                       CancellationToken token)
     {
          Logger.LogTrace(Driver.LogId, "Getting card events for branch: {0}", branch.ApiName);

          return await getEventByCategory(branch, lastId, EventCategory.Card, token);
     }

     private async Task<IApiResult<IEnumerable<SoldeRelEvent>>> getControllerEvents(IBranch branch,
                                                                                  long lastId,
                                                                                  CancellationToken token)
     {
          Logger.LogTrace(Driver.LogId, "Getting controller events for branch: {0}", branch.ApiName);

          return await getEventByCategory(branch, lastId, EventCategory.Controller, token);
     }

     private async Task<IApiResult<IEnumerable<SoldeRelEvent>>> getDoorEvents(IBranch branch,
                                                                                       long lastId,
                                                                                       CancellationToken token)
     {
          Logger.LogTrace(Driver.LogId, "Getting door events for branch: {0}", branch.ApiName);

          return await getEventByCategory(branch, lastId, EventCategory.Door, token);
     }

     private async Task<IApiResult<IEnumerable<SoldeRelEvent>>> getAlarms(long lastId,
                                                                             CancellationToken token)
     {
          return await _monitoringApi.GetAlarms(lastId, token);
     }

     /// <summary>
     /// Unlike the category queries, attendance is filtered by the branch's company id as well as
     /// its ApiId.
     /// </summary>
     private async Task<IApiResult<IEnumerable<SoldeRelEvent>>> getAttendanceData(IBranch branch,
                                                                                           long lastId,
                                                                                           CancellationToken token)
     {
          return await _monitoringApi.GetAttendanceData(lastId, branch.ApiId, branch.CompanyId, token);
     }

     /// <summary>
     /// Queries the service log for one category from lastId onward. Each entry's AutoID becomes
     /// EventId, which GetEvents compares against maxId and stores as the branch's LastId.
     /// </summary>
     private async Task<IApiResult<IEnumerable<SoldeRelEvent>>> getEventByCategory(IBranch branch,
                                                                                      long lastId,
                                                                                      EventCategory category,
                                                                                      CancellationToken token)
     {
          // The service takes the category as its integer value.
          var result = await Api.GetAlarmlogByCategoryAsync(branch.ApiId, lastId, (int)category, token);

          if (!result.Success)
          {
               // On failure it returns an empty sequence wrapped with the failed result, so
               // callers can read .Result without a null check. The category then contributes no
               // events this pass.
               return new ApiResult<IEnumerable<SoldeRelEvent>>(Array.Empty<SoldeRelEvent>(), result);
          }

          // The projection is lazy, so a new SoldeRelEvent is built each time the sequence is
          // enumerated.
          return new ApiResult<IEnumerable<SoldeRelEvent>>(result.Result.Select(x => new SoldeRelEvent
          {
               EventId = x.AutoID,
               InternalType = category switch
               {
                    EventCategory.Card       => "DRALARIA_SOLDEREL_READER",
                    EventCategory.Controller => "DRALARIA_SOLDEREL_CONTROLLER",
                    EventCategory.Door       => "DRALARIA_SOLDEREL_DOOR",
                    _                        => "DRALARIA_SOLDEREL",
               },
               What  = x.What,
               When  = x.When,
               Where = x.Where,
               Who   = x.Who,
          }));
     }

     private SoldeRelBranch createCachedBranch(IBranch branch)
     {
          var cachedBranch = new SoldeRelBranch
          {
               SoldeRelDevice = _device,
               ApiId        = branch.ApiId,
               ApiName      = branch.ApiName,
               CompanyName  = branch.CompanyName,
          };

          _cachedBranches.Add(cachedBranch);

          return cachedBranch;
     }

     /// <summary>
     /// All three fields must match. If any of them differs, no record is found and a new one is
     /// created.
     /// </summary>
     private SoldeRelBranch? getCachedBranch(IBranch branch)
     {
          return _cachedBranches.FirstOrDefault(x => x.ApiId == branch.ApiId &&
                                                     x.ApiName == branch.ApiName &&
                                                     x.CompanyName == branch.CompanyName);
     }

     private async Task<List<SoldeRelBranch>> getCachedBranches(SoldeRelDevice device, CancellationToken token)
     {
          var result = new List<SoldeRelBranch>();

          // Null records from the repository are skipped, so the list holds only usable branches.
          await foreach (var branch in _repository.GetDeviceBranches(device, token))
          {
               if (branch is not null)
               {
                    result.Add(branch);
               }
          }

          return result;
     }

     public void Dispose()
     { }

     #endregion
}
