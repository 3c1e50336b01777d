/*
 * Synchronises persons to branches. WriteUsers takes an asynchronous stream of persons and yields
 * results carrying a float. The single-person calls create, update or delete one person across the
 * given branches; update receives both the previous and the new person.
 */
namespace dralaria.driver.solderel.module.api.interfaces;

using dralaria.boilerplate.data.model;
using dralaria.driver.solderel.module.interfaces;

public interface IEmployeeApi : IDisposable
{
    IAsyncEnumerable<IApiResult<float>> WriteUsers(IAsyncEnumerable<Person> personStream, IEnumerable<IBranch> branches, CancellationToken token);
    Task<IApiResult> CreateUser(Person person, IEnumerable<IBranch> branches, CancellationToken token);
    Task<IApiResult> UpdateUser(Person oldPerson, Person newPerson, IEnumerable<IBranch> branches, CancellationToken token);
    Task<IApiResult> DeleteUser(Person person, IEnumerable<IBranch> branches, CancellationToken token);
}
