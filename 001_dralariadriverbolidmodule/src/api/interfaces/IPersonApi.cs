/*
 * Creates, updates, deletes and lists people. GetPeople's two flags choose employees and visitors.
 * Each single-person operation returns a stream of statuses, so one call can report several
 * results.
 */
using dralaria.driver.bolid.module.api.models;
using dralaria.primitives.poco.interfaces;

using Person = dralaria.boilerplate.data.model.Person;

namespace dralaria.driver.bolid.module.api.interfaces;
public interface IPersonApi
{
    IAsyncEnumerable<IApiResult<TPersonData[]>> GetPeople(bool isEmployees, bool isVisitors, CancellationToken token);

    /// <summary>
    /// Consumes an async stream of people and yields results carrying a float value.
    /// </summary>
    IAsyncEnumerable<IApiResult<float>> CreateUsers(IAsyncEnumerable<Person> personStream, IUnit root, CancellationToken token);

    IAsyncEnumerable<IApiResult> CreateUser(Person person, IUnit root, CancellationToken token);

    /// <summary>
    /// Takes both the old and the new person.
    /// </summary>
    IAsyncEnumerable<IApiResult> UpdateUser(Person oldPerson, Person newPerson, IUnit root, CancellationToken token);

    IAsyncEnumerable<IApiResult> DeleteUser(Person person, CancellationToken token);
}
