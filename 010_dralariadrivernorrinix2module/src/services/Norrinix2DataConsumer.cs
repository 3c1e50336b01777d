/*
 * Mirrors person records onto a device API, reached through the root node's DeviceLogic, as
 * employees with Wiegand cards. Update picks create, delete or replace according to which of the
 * old and new values is null; replace is a delete followed by a create, and only Person values
 * lead to any device calls. Upload first sets up custom employee and card fields, then rewrites
 * every person from the person provider. When this consumer's unit is the root, Upload runs one
 * upload per child unit in parallel and merges their progress through a channel. DeviceLogic must
 * be set before any call, otherwise a CoreException with UnmatchedState is thrown.
 */
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Channels;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.norrinix2.module.api;
using dralaria.lib.draw.service;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Person = dralaria.boilerplate.data.model.Person;
using Department = dralaria.boilerplate.data.model.Department;

namespace dralaria.driver.norrinix2.module.services;

internal class Norrinix2DataConsumer : IDataConsumer
{
    private readonly ILogger _logger;
    private readonly IImageConverter<Norrinix2Driver> _converter;
    private readonly IDataProvider<Timezone> _tzProvider;
    private readonly IDataProvider<Department> _departmentProvider;
    private readonly IDataProvider<Person> _personProvider;
    private readonly IDataProvider<Level> _levelProvider;
    private readonly IStringLocalizer _localizer;
    /// <summary>
    /// Supplies DeviceLogic for every device call; its Uid, compared with _unit.Uid, decides
    /// whether Upload fans out to child units.
    /// </summary>
    private readonly RootNode<INorrinixApi> _root;
    private readonly IUnit _unit;

    public Norrinix2DataConsumer(
        IImageConverter<Norrinix2Driver> converter,
        ILogger logger,
        IDataProvider<Timezone> tzProvider,
        IDataProvider<Person> personProvider,
        IStringLocalizer localizer,
        RootNode<INorrinixApi> root,
        IUnit unit)
    {
        _logger = logger;
        _converter = converter;
        _tzProvider = tzProvider;
        _personProvider = personProvider;
        _localizer = localizer;
        _root = root;
        _unit = unit;
    }

    public async Task<DataError> Update<T>(T? oldOne, T? newOne, CancellationToken token)
    {
        // When both values are null, this goes to Create with null, which matches no case and
        // returns None.
        return oldOne switch
        {
            null => await Create(_root, newOne, token),
            not null when newOne is null => await Delete(_root, oldOne, token),
            _ => await Update(_root, oldOne, newOne, token)
        };
    }

    /// <summary>
    /// Removes a person's employee entry and then the card of each of its Wiegand identifiers. The
    /// first failure is logged and reported as Unknown, and no later cards are tried. Non-Person
    /// values do nothing and return None.
    /// </summary>
    private async Task<DataError> Delete<T>(RootNode<INorrinixApi> root, T? oldOne, CancellationToken token)
    {
        // This check sits outside the try, so a missing DeviceLogic throws to the caller instead
        // of becoming a DataError.
        var logic = root.DeviceLogic ??
                    throw new CoreException("Services isn't initialized", CoreError.UnmatchedState);
        switch (oldOne)
        {
            case Person person:
                try
                {
                    // Identifiers are collected before the employee is deleted; only Wiegand
                    // identifiers have cards on the device.
                    var wiegandIdentifiers = person.AccessData.Identifiers.OfType<Identifier<Wiegand>>().ToList();
                    await logic.DeleteEmployeeIfExists(person, "", token);
                    foreach (var identifier in wiegandIdentifiers)
                    {
                        await logic.DeleteCardIfExists(identifier.Uid, token);
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError(Consts.LOG_ID, e, "Failed to create person");
                    return DataError.Unknown;
                }

                break;
        }

        return DataError.None;
    }

    /// <summary>
    /// Adds the employee, then for each Wiegand identifier adds a card and binds it. Non-Person
    /// values do nothing and return None.
    /// </summary>
    private async Task<DataError> Create<T>(RootNode<INorrinixApi> root, T? one, CancellationToken token)
    {
        var logic = root.DeviceLogic ??
                    throw new CoreException("Services isn't initialized", CoreError.UnmatchedState);
        switch (one)
        {
            case Person person:
                try
                {
                    // The name joins surname, name and patronymic with single spaces, departmentId
                    // is always 0, and the person's uid is used as the device product id.
                    var request = new EmployeeUpdateRequest
                    {
                        departmentId = 0,
                        name = person.Bio.Surname + " " + person.Bio.Name + " " + person.Bio.Patronymic,
                        productId = person.Uid,
                    };
                    await logic.AddNewEmployee(request, token);
                    var wiegandIdentifiers = person.AccessData.Identifiers.OfType<Identifier<Wiegand>>().ToList();
                    foreach (var identifier in wiegandIdentifiers)
                    {
                        // The first format that fits both parts wins. Example: facility 12 and
                        // card 345 fit W26, so 12<<16 is 786432, OR 345 gives 786777, written as
                        // 0C0159. If no branch fits, the card is sent as W0 with an empty value.
                        var format = 0;
                        var value = "";
                        if (identifier.Id.Facility <= 255 && identifier.Id.Card <= 65535)
                        {
                            format = 26;
                            value = (identifier.Id.Facility << 16 | identifier.Id.Card).ToString("X6");
                        }
                        else if (identifier.Id.Facility <= 255 && identifier.Id.Card <= 16777215)
                        {
                            // A card above 16 bits with an 8-bit facility uses W36, with the
                            // facility in the top byte of 8 hex digits.
                            format = 36;
                            value = (identifier.Id.Facility << 24 | identifier.Id.Card).ToString("X8");
                        }
                        else if (identifier.Id.Facility <= 65535 && identifier.Id.Card <= 65535)
                        {
                            // A facility above 8 bits with a 16-bit card uses W34.
                            format = 34;
                            value = (identifier.Id.Facility << 16 | identifier.Id.Card).ToString("X8");
                        }

                        var cardRequest = new CardUpdateRequest
                        {
                            value = value,
                            format = $"W{format}",
                            productIdCard = identifier.Uid
                        };
                        await logic.AddNewCard(cardRequest, token);
                        // The card must exist on the device before it can be bound, so binding
                        // follows AddNewCard.
                        await logic.BindCardToEmployee(person, identifier.Uid, token);
                    }
                }
                catch (Exception e)
                {
                    // Nothing is rolled back, so a failure part way leaves the employee and any
                    // earlier cards on the device.
                    _logger.LogError(Consts.LOG_ID, e, "Failed to create person");
                    return DataError.Unknown;
                }

                break;
        }

        return DataError.None;
    }

    public async IAsyncEnumerable<Progression> Upload(
        [EnumeratorCancellation] CancellationToken token)
    {
        var logic = _root.DeviceLogic ??
                    throw new CoreException("Services isn't initialized", CoreError.UnmatchedState);
        // Only the root unit fans out to its children; any other unit uploads just itself.
        if (_root.Uid == _unit.Uid)
        {
            yield return Progression.Create(desc: $"{_localizer["personal_data_will_write"]}");
            List<Task> tasks = [];
            // The channel is unbounded, so child tasks never wait on the writer while this
            // enumerator is between reads.
            var progression = Channel.CreateUnbounded<Progression>();
            foreach (var unit in _root.GetChildren())
            {
                yield return Progression.Create(
                    desc: $"{unit.Name} : {_localizer["personal_data_will_write"]}");
                // The server's employees are server-wide: the first device's upload writes them, once.
                var writesPeople = tasks.Count == 0;
                var job = Task.Run(async () =>
                {
                    // Only start (at most 1) and finished (100) reports are forwarded, each
                    // prefixed with the child's name.
                    await foreach (var current in uploadDevice(unit, writesPeople, token))
                        if (current.Percentage <= 1 || current.Percentage == 100)
                            await progression.Writer.WriteAsync(
                                current with { Description = $"{unit.Name} : {current.Description}" });
                });
                tasks.Add(job);
            }

            // Polls every 150 ms and yields at most one queued report per pass. It stops as soon
            // as all tasks have completed; cancellation is checked on each pass and also ends the
            // delay.
            while (true)
            {
                token.ThrowIfCancellationRequested();
                if (progression.Reader.TryRead(out var current)) yield return current;
                if (tasks.All(x => x.IsCompleted)) break;
                await Task.Delay(150, token);
            }

            // A device whose upload failed fails the whole upload, as a single unit's upload does.
            await Task.WhenAll(tasks);
            yield return Progression.CreateDone(_localizer["done"]);
        }
        else
        {
            // A non-root unit always writes the people itself.
            await foreach (var current in uploadDevice(_unit, true, token))
                yield return current;
        }
    }

    /// <summary>
    /// Reports 10 once the custom fields are ready, then 100 twice after the people have been
    /// written, or at once when writesPeople is false.
    /// </summary>
    private async IAsyncEnumerable<Progression> uploadDevice(
        IUnit unit,
        bool writesPeople,
        [EnumeratorCancellation] CancellationToken token)
    {
        var logic = _root.DeviceLogic ??
                    throw new CoreException("Api cannot be null", CoreError.UnmatchedState);
        // The custom employee and card fields are set up before any employee or card is written.
        await logic.CustomFieldsEmployee(token);
        await logic.CustomFieldsCard(token);
        yield return Progression.Create(10, $"{_localizer["personal_data_will_write"]}");
        int peopleWritten = 0;
        // The people come from the person provider the consumer is handed; each replaces the
        // employee and cards written under its uid before.
        if (writesPeople)
            await foreach (var person in _personProvider.GetAll(token))
            {
                if (person is null) continue;
                // Passing the same person as old and new deletes it and then recreates it. The
                // returned error is ignored, so a person that failed still counts as written.
                await Update(_root, person, person, token);
                peopleWritten++;
            }
        // The count goes to the console, not the logger, and is 0 when writesPeople is false.
        Console.WriteLine($"{peopleWritten} People has been written");
        yield return Progression.Create(100, $"{_localizer["personal_data_will_write"]}");
        yield return Progression.Create(100, $"{_localizer["done"]}");
    }

    /// <summary>
    /// A delete error does not stop the create, which always runs afterward.
    /// </summary>
    public async Task<DataError> Update<T>(RootNode<INorrinixApi> root, T? oldOne, T? newOne, CancellationToken token)
    {
        // The old employee and cards are removed before the new ones are added; the first step's
        // error, if any, is returned.
        var deleted = await Delete(root, oldOne, token);
        var created = await Create(root, newOne, token);
        return deleted != DataError.None ? deleted : created;
    }
}
