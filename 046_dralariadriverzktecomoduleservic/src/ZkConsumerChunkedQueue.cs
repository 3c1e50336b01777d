/*
 * Queues person and timezone operations for devices and runs them in the background, with at most
 * a configured number running at once. AddAsync wraps each item in an operation, counts it, writes
 * it to an unbounded channel and starts a single reader loop if none is active. The reader loop
 * hands each operation to performOperationAsync, which finds the device by its serial setting,
 * sends the commands through the root's device logic and passes person results on to the results
 * helper. The shared counter rises on enqueue and falls when an operation finishes, which lets
 * WaitAsync poll until all queued work is done.
 */
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.model;
using dralaria.driver.zkteco.module.extensions;
using dralaria.driver.zkteco.module.services.api;
using dralaria.driver.zkteco.module.services.api.models;
using dralaria.driver.zkteco.module.services.server.models;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.utility;
using dralaria.lib.draw.service;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;
using System.Threading.Channels;

namespace dralaria.driver.zkteco.module.services;

internal class ZkConsumerChunkedQueue
{
    private ILogger _logger;
    private RootNode<IZkApi> _root;
    private IImageConverter<ZKtecoDriver> _converter;
    private ZkTecoOptions _options;
    private ConsumeResults _reslutsHelper;
    private Channel<IOperation> _operaions;
    /// <summary>
    /// Number of operations queued or still running; incremented before the channel write and
    /// decremented when performOperationAsync exits.
    /// </summary>
    private int _operationsCounter;
    /// <summary>
    /// 1 while a reader loop is running, 0 otherwise; switched by compare-exchange so that only one
    /// loop runs at a time.
    /// </summary>
    private int _isActive;

    public ZkConsumerChunkedQueue(
        ILogger logger,
        RootNode<IZkApi> root, 
        IImageConverter<ZKtecoDriver> imageConverter,
        ZkTecoOptions options,
        ConsumeResults results)
    {
        _logger = logger;
        _root = root;
        _options = options;
        _converter = imageConverter;
        _reslutsHelper = results;
        // Unbounded, so WriteAsync in AddAsync never waits for capacity.
        _operaions = Channel.CreateUnbounded<IOperation>();
    }


    private async Task ExecuteProceccesAsync(CancellationToken token)
    {
        // Bounds concurrency: with ChunkSize 4, the fourth started task makes the loop wait for
        // any one to finish and drop it, so at most 4 run at once.
        List<Task> tasks = new(_options.ChunkSize);
        //final call
        using var d = Defer.Make(() => Interlocked.Exchange(ref _isActive, 0));

        await foreach (var operation in _operaions.Reader.ReadAllAsync(token))
        {
            tasks.Add(performOperationAsync(operation, _root, token));
            if(tasks.Count >= _options.ChunkSize)
            {
                var result = await Task.WhenAny(tasks);
                tasks.Remove(result);
            }
        }
    }

    private async Task performOperationAsync(IOperation operation, RootNode<IZkApi> root, CancellationToken token)
    {
        // The decrement runs even on the early returns and the uninitialized-logic throw below,
        // which keeps WaitAsync from spinning forever.
        using var d = Defer.Make(() =>  Interlocked.Decrement(ref _operationsCounter));

        var logic = root.DeviceLogic ?? throw new CoreException("Services isn't initialized.", primitives.CoreError.NotInitializeStateFromMethod);

        if(operation == null)
        {
            _logger.LogError("Consume operation isn't initialize.");
            return;
        }

        // Matches the operation to a device by the "serial" setting; a missing setting compares as
        // an empty string.
        var device = root.GetNode(x => x.Settings.Get("serial", "") == operation.Serial);
        if(device == null)
        {
            _logger.LogWarning(Consts.LOG_ID, "Controller not found. SN: {sn}", operation.Serial);
            return;
        }

        if(operation is DynamicOperation<Person> getOperationForPerson)
        {
            var results = await processPersonAsync(logic, getOperationForPerson, device, token);

            var resultErrorCommand = results.Any(c => c.ResultCode < 0);
            // A successful, non-temporary removal also deletes the person through the serial
            // number of the first result.
            if(getOperationForPerson.isCreate == false && resultErrorCommand == false && getOperationForPerson.isTemporary ==false)
            {
                //it's normal single command list, use First()
                var fistResult = results.FirstOrDefault();
                await logic.DeletePerson(fistResult.SerialNumber, getOperationForPerson.one.Uid, token);
            }

            await _reslutsHelper.HandlePersonCommandResults(getOperationForPerson.one, results, getOperationForPerson.isCreate, getOperationForPerson.isOutput, token);

            return;
        }

        if(operation is DynamicOperation<Timezone> getOpeationForTimezone)
        {
            await processTimeZoneAsync(logic, getOpeationForTimezone, token);
            return;
        }
    }

    private async Task<ResultCommand[]> processPersonAsync(IZkApi logic, DynamicOperation<Person> operation, IUnit unit, CancellationToken token)
    {
        var person = await operation.one.ToApiPerson(unit, _converter, _logger, token);

        // Linked to the caller's token, so either the timeout or outer cancellation stops the wait
        // below.
        using var timeCancellationToken = CancellationTokenSource.CreateLinkedTokenSource(token);

        try
        {
            // Only the WhenAll waits use this timeout; the API calls themselves receive the outer
            // token.
            timeCancellationToken.CancelAfter(TimeSpan.FromSeconds(_options.TimeoutInSeconds));

            if(operation.isCreate)
            {
                // Creation sends both the person record and the biodata, and the two task sets are
                // awaited together.
                var personTasks = await logic.UpdatePerson(operation.Serial, person, token);
                var bioTasks = await logic.UpdateBiodataPerson(operation.Serial, person, token);

                var allTasks = personTasks
                    .Concat(bioTasks)
                    .ToArray();
                
                return await Task.WhenAll(allTasks).WaitAsync(timeCancellationToken.Token);
            }
            else
            {
                var allTasks = await logic.RemovePerson(operation.Serial, operation.one.Uid, token);
                return await Task.WhenAll(allTasks).WaitAsync(timeCancellationToken.Token);
            }
        }
        catch (OperationCanceledException) when (timeCancellationToken.IsCancellationRequested && !token.IsCancellationRequested)
        {
            // Hands the person back to the logic for a later retry, then reports a single timeout
            // result for this serial.
            logic.PushTimeoutPerson(operation.Serial, person, operation.isCreate);

            return new[] { new ResultCommand { SerialNumber = operation.Serial, ResultCode = (int)CommandErrors.TimeoutNetworkError } };
        }
        catch (Exception ex)
        {
            _logger.LogError(Consts.LOG_ID, ex.Message);
            // Any other failure is logged and reported with the same timeout code, so the caller
            // sees one failed result.
            return new[] { new ResultCommand { SerialNumber = operation.Serial, ResultCode = (int)CommandErrors.TimeoutNetworkError } };
        }
    }

    private async Task<ResultCommand[]> processTimeZoneAsync(IZkApi logic, DynamicOperation<Timezone> operation, CancellationToken token)
    {
        if(operation.isCreate)
        {
            var apiTimeZone = operation.one.ToApiTimeZone();
            await logic.UpdateTimezone(operation.Serial, apiTimeZone, token);
        }
        else
        {
            await logic.RemoveTimezone(operation.Serial, operation.one.Uid ,token);
        }

        // Timezone commands produce no results for the caller.
        return [];
    }

    #region operations

    private interface IOperation
    {
        string Serial { get; }
        bool isOutput { get; }
    }

    private record Operation<T>( string Serial, T one, bool isOutput) : IOperation;

    private record DynamicOperation<T>(string Serial, bool isCreate, T one, bool isOutput,bool isTemporary) : IOperation;

    #endregion

    
    public async Task AddAsync<T>(T one, string serial, bool isCreate, CancellationToken token, bool results = true, bool isTemporary = false)
    {
        // Null or unsupported item types are ignored without being counted or queued.
        if(one == null || (one is Person == false && one is Timezone == false))
        {
            return;
        }


        var operation = one switch
        {
            Person person => (IOperation)new DynamicOperation<Person>(serial, isCreate, person, results, isTemporary),
            Timezone timezone => new DynamicOperation<Timezone>(serial, isCreate, timezone, results, isTemporary),
            _ => throw new NotSupportedException($"Not supported type: {one.GetType()} at {nameof(AddAsync)}")
        };

        // Counted before the write, so WaitAsync already sees the item while it waits in the
        // channel.
        Interlocked.Increment(ref _operationsCounter);

        await _operaions.Writer.WriteAsync(operation, token);
        tryRunExecuter(token);
    }

    public async ValueTask WaitAsync(CancellationToken token)
    {
        // Polls every 50 ms; returns once nothing is pending or the token is cancelled, whichever
        // comes first.
        while(Volatile.Read(ref _operationsCounter) > 0 && !token.IsCancellationRequested)
        {
             await Task.Delay(50);
        }
    }

    private void tryRunExecuter(CancellationToken token)
    {
        if(Interlocked.CompareExchange(ref _isActive, 1, 0) == 0) 
        {
            // Not awaited, and given no token, so the loop runs in the background independent of
            // any one caller's cancellation.
            ExecuteProceccesAsync(CancellationToken.None);
        }
    }

}
