/*
 * Pushes timezones, people and their access levels to a device through the API held by the root
 * node. Upload empties the device's access levels, employees and schedules, then rewrites
 * schedules from every timezone page and each person with their levels, yielding a progress report
 * between steps. Update picks delete, update or create from which of the old and new values are
 * present, and update runs delete and then create against the same root.
 */
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.beltano.module.api;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.beltano.module.service;

public class BeltanoDataConsumer : IDataConsumer
{
    /// <summary>
    /// The root's DeviceLogic is the device API that Upload uses, and the root itself is also
    /// handed to WriteAccessLevel.
    /// </summary>
    private readonly RootNode<IBeltanoApi> _root;
    private readonly ILogger _logger;
    private readonly IDataProvider<Person> _personProvider;
    private readonly IDataProvider<Timezone> _timezoneProvider;
    private readonly IDataProvider<Level> _levelProvider;

    public BeltanoDataConsumer(RootNode<IBeltanoApi> root, ILogger logger, IDataProvider<Person> personProvider, IDataProvider<Timezone> timezoneProvider, IDataProvider<Level> levelProvider)
    {
        _root = root;
        _logger = logger;
        _personProvider = personProvider;
        _timezoneProvider = timezoneProvider;
        _levelProvider = levelProvider;
    }

    public async Task<DataError> Update<T>(T? oldOne, T? newOne, CancellationToken token)
    {
        // An old value with a null new value goes to delete, and two present values go to update;
        // any case with a null old value, including both null, goes to create with newOne as
        // given.
        var res = oldOne switch
        {
            not null when newOne is null => await delete(_root, oldOne, token),
            not null when newOne is not null => await update(_root, oldOne, newOne, token),
            null => await create(_root, newOne, token)
        };

        return res;
    }

    public async IAsyncEnumerable<Progression> Upload([EnumeratorCancellation] CancellationToken token)
    {
        // Because this is an async iterator, the exception surfaces on the first MoveNextAsync,
        // before even the 0 report is yielded.
        var api = _root.DeviceLogic
                  ?? throw new CoreException("Service cannot be initialized", CoreError.ConfigurationError);

        Progression progression;

        progression = new Progression(0, false, 0, String.Empty);
        yield return progression;

        // All three removals finish before anything is written, so a failure partway through
        // leaves the device partly cleared.
        await api.RemoveAllAccessLevels(token);
        progression = new Progression(10, false, 0, String.Empty);
        yield return progression;

        await api.RemoveAllEmployees(token);
        progression = new Progression(20, false, 0, String.Empty);
        yield return progression;

        await api.RemoveAllSchedules(token);
        progression = new Progression(30, false, 0, String.Empty);
        yield return progression;

        // Schedules from every page are written before any employee is written.
        await foreach (var timezones in _timezoneProvider.GetAllPaged(token))
        {
            foreach (var timezone in timezones.Items)
            {
                await api.WriteSchedules(timezone, token);
            }
        }

        progression = new Progression(40, false, 0, String.Empty);
        yield return progression;

        await foreach (var people in _personProvider.GetAllPaged(token))
        {
            foreach (var person in people.Items)
            {
                await api.WriteEmployee(person, token);
                // Levels are written per person, so a level shared by several people is written
                // once for each of them.
                foreach (var level in person.AccessData.Levels)
                {
                    await api.WriteAccessLevel(_root, level, token);
                }
            }
        }

        progression = new Progression(50, false, 0, String.Empty);
        yield return progression;

        // Nothing runs between the 50 report and this one; 100 with true is the final report of a
        // completed upload.
        progression = new Progression(100, true, 0, String.Empty);
        yield return progression;
    }

    private record WriteEmployeeResult(Person Person, IUnit Unit, bool IsSuccess, float ProgressForUnit);


    private async Task<DataError> create<T>(RootNode<IBeltanoApi> root, T one, CancellationToken token)
    {
        return DataError.NoError;
    }

    private async Task<DataError> update<T>(RootNode<IBeltanoApi> root, T oldOne, T newOne, CancellationToken token)
    {
        // Update returns NoError whatever delete and create return.
        await delete(root, oldOne, token);
        await create(root, newOne, token);
        return DataError.NoError;
    }

    private async Task<DataError> delete<T>(RootNode<IBeltanoApi> root, T one, CancellationToken token)
    {
        return DataError.NoError;
    }
}
