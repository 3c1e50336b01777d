/*
 * Declares disposable employee operations that stream their outcomes asynchronously: bulk creation
 * consumes a person stream and yields float-valued results, while single create, update and delete
 * yield plain results, with create and update placed under a given root unit.
 */
namespace dralaria.driver.bolid.module.api.interfaces;

public interface IEmployeeApi : IDisposable
{
    IAsyncEnumerable<IApiResult<float>> CreateUsers(
        IAsyncEnumerable<boilerplate.data.model.Person> personStream,
        primitives.poco.interfaces.IUnit root, CancellationToken token);
    IAsyncEnumerable<IApiResult> CreateUser(
        boilerplate.data.model.Person person,
        primitives.poco.interfaces.IUnit root, CancellationToken token);
    IAsyncEnumerable<IApiResult> UpdateUser(
        boilerplate.data.model.Person oldPerson,
        boilerplate.data.model.Person newPerson, 
        primitives.poco.interfaces.IUnit root, CancellationToken token);
    IAsyncEnumerable<IApiResult> DeleteUser(boilerplate.data.model.Person person, CancellationToken token);
}
