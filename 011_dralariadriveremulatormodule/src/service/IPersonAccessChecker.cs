using dralaria.boilerplate.data.model;

namespace dralaria.driver.emulator.module.service;

/// <summary>
/// FindBySerialId returns Person?, so callers must handle a null result.
/// </summary>
public interface IPersonAccessChecker
{
    /// <summary>
    /// checking access id by person ident.name
    /// </summary>
    ValueTask<bool> CheckAccess(string personUid, CancellationToken token);

    /// <summary>
    /// find person by sequence id
    /// </summary>
    ValueTask<Person?> FindBySerialId(int serialId, CancellationToken token);
}
