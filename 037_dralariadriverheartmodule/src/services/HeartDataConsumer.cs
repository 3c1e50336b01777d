/*
 * Keeps person records on heart access devices in step with data changes, using the root node's
 * DeviceLogic for every device call. Update picks the operation from which value is null: a null
 * old value creates, a null new value deletes, and two values delete and then re-create. Upload
 * rewrites a whole terminal's person list. When the root is the configured unit it uploads every
 * child terminal in parallel and passes their progress through a channel; otherwise it uploads
 * only the configured unit. Each public entry point throws a CoreException when the root has no
 * DeviceLogic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.heart.module.api.interfaces;
using dralaria.driver.heart.module.extensions;
using dralaria.driver.heart.module.models;

using Microsoft.Extensions.Localization;

using IUnit = dralaria.primitives.poco.interfaces.IUnit;
using AccessId = System.Byte;

namespace dralaria.driver.heart.module.services;

internal class HeartDataConsumer(
    IDataProvider<Person> personProvider, IStringLocalizer localizer,
    lib.driver.abstraction.RootNode<api.interfaces.IHeartApi> root, primitives.poco.interfaces.IUnit unit) : IDataConsumer
{
    private readonly IDataProvider<Person> _personProvider = personProvider;
    private readonly IStringLocalizer _localizer = localizer;
    private readonly lib.driver.abstraction.RootNode<api.interfaces.IHeartApi> _root = root;
    private readonly primitives.poco.interfaces.IUnit _unit = unit;

    // IDataConsumer:
    public async Task<DataError> Update<T>(T oldOne, T newOne, CancellationToken token)
    {
        DataError result;
        // When both values are null this branch still runs, and Create returns DataError.None
        // because null matches no Person.
        if (oldOne is null)
        {
            result = await Create(_root, newOne, token);
        }
        else if (newOne is null)
        {
            result = await Delete(_root, oldOne, token);
        }
        else
        {
            result = await Update(_root, oldOne, newOne, token);
        }
        return result;
    }
    public async IAsyncEnumerable<Progression> Upload([EnumeratorCancellation] CancellationToken token)
    {
        if (_root.DeviceLogic is null)
        {
            throw new primitives.server.exceptions.CoreException("Services isn't initialized", primitives.CoreError.Unexpected, null);
        }

        Channel<Progression> progression;
        List<Task> tasks;

        // Only the root unit fans out to its children; any other unit uploads just itself in the
        // else branch.
        if (_root.Uid == _unit.Uid)
        {
            yield return Progression.Create($"{_localizer["personal_data_will_write"]}");
            tasks = [];
            progression = Channel.CreateUnbounded<Progression>();
            // The enumerator is disposed in finally because the consumer can stop this iterator at
            // any yield inside the loop.
            var units = _root.GetChildren().GetEnumerator();

            try
            {
                while (units.MoveNext())
                {
                    var terminal = units.Current;
                    yield return Progression.Create($"{units.Current.Name} : {_localizer["personal_data_will_write"]}");
                    // Each terminal gets its own task. The loop does not wait for it, so all
                    // terminals upload at the same time.
                    var task = Task.Run(async () =>
                    {
                        await foreach (var terminalProgress in uploadTerminal(terminal, token))
                        {
                            // Progress is forwarded only when its Percentage is between 1 and 100
                            // inclusive. Anything else a terminal reports, such as a zero value,
                            // is dropped.
                            if ((terminalProgress.Percentage >= 1 && terminalProgress.Percentage <= 100))
                            {
                                // On an unbounded channel this write always succeeds, so terminal
                                // tasks never block on a slow reader.
                                await progression.Writer.WriteAsync(terminalProgress with { Description = $"{terminal.Name} : {terminalProgress.Description}" });
                            }
                        }
                    }, token);
                    tasks.Add(task);
                }
            }
            finally
            {
                units.Dispose();
            }

            // Polls every 200 ms until all terminal tasks finish and reads at most one queued
            // message per pass. Anything still in the channel when the last task completes is
            // never yielded. A faulted task ends the wait, and its exception is then rethrown here.
            while (tasks.All(x => x.IsCompleted) is false)
            {
                await Task.Delay(200, token);
                token.ThrowIfCancellationRequested();

                if (progression.Reader.TryRead(out var p))
                {
                    yield return p;
                }
            }
            // Rethrows the exception of any terminal task that faulted.
            await Task.WhenAll(tasks);
            yield return Progression.CreateDone(string.Empty);
        }
        else
        {
            await foreach (var p in uploadTerminal(_unit, token))
            {
                yield return p;
            }
        }
    }

    private async IAsyncEnumerable<Progression> uploadTerminal(primitives.poco.interfaces.IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        // A disconnected unit reports NotFound and stops without clearing or writing anything.
        if (unit.IsDisconnected())
        {
            yield return new Progression(0, true, DataError.NotFound, _localizer["DISCONNECTED".ToLower()]);
            yield break;
        }

        var logic = _root.DeviceLogic ?? throw new primitives.server.exceptions.CoreException("Api cannot be null", primitives.CoreError.Unexpected, null);

        yield return Progression.Create(25, $"{_localizer["personal_data_will_write"]}");

        var counter = 0;
        var number = unit.GetTerminalNumber();
        // The terminal is cleared before writing, so persons that are not written below are left
        // off the device.
        await logic.CleanData(number, token);
        var previous = DateTime.Now;

        await foreach(var p in _personProvider.GetAll(token))
        {
            // Only persons owned by this unit who are not blocked are written.
            if (p.IsOwner(unit.Uid)
                && p.Properties.IsBlocked is false)
            {
                counter += 1;
                await logic.UploadPerson(number, p, token);
                var now = DateTime.Now;
                // Progress during the upload is sent at most once every 40 seconds. For example,
                // persons written in the first 40 seconds produce no message, and the first write
                // after that reports the running counter.
                if (now - previous > TimeSpan.FromSeconds(40))
                {
                    previous = now;
                    yield return Progression.Create($"{_localizer["personal_data_has been_written", [counter]]}");
                }
            }
        }

        // The final count is always reported, even if the last throttled message already carried
        // it, and then the same text is sent as the done message.
        yield return Progression.Create($"{_localizer["personal_data_has been_written", [counter]]}");
        yield return Progression.CreateDone($"{_localizer["personal_data_has been_written", [counter]]}");
    }

    public async Task<DataError> Create<T>(dralaria.lib.driver.abstraction.RootNode<IHeartApi> root, T one, CancellationToken token)
    {
        var logic = root.DeviceLogic ?? throw new primitives.server.exceptions.CoreException("Services isn't initialized", primitives.CoreError.Unexpected, null);

        if (one is Person person)
        {
            // Create writes only to the access points this person maps to. A person with no
            // mapping, or a blocked person, is skipped and still gets DataError.None.
            var ids = root.GetPersonAccessPointNumbers(person);
            if (ids.Any() is false || person.Properties.IsBlocked)
            {
                return DataError.None;
            }

            foreach (var id in ids)
            {
                await logic.UploadPerson(id, person, token);
            }
        }
        return DataError.None;
    }
    public async Task<DataError> Delete<T>(lib.driver.abstraction.RootNode<IHeartApi> root, T one, CancellationToken token)
    {
        var logic = root.DeviceLogic ?? throw new primitives.server.exceptions.CoreException("Services isn't initialized", primitives.CoreError.Unexpected, null);

        if (one is Person person)
        {
            // Delete removes the person from every access point, not just the ones they map to, so
            // no old mapping is left behind.
            var ids = root.GetAllAccessPointNumbers();

            foreach (var id in ids)
            {
                await logic.DeletePerson(id, person, token);
            }
        }
        return DataError.None;
    }
    public async Task<DataError> Update<T>(lib.driver.abstraction.RootNode<IHeartApi> root, T oldOne, T newOne, CancellationToken token)
    {
        // Update deletes everywhere and then creates only on the new mappings, ignoring both
        // results. A person who is now blocked therefore ends up removed from all points.
        await Delete(root, oldOne, token);
        await Create(root, newOne, token);
        return DataError.None;
    }
}
