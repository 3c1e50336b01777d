/*
 * Manages the keys of one Bolid person, identified by an int id. Keys can be listed all at once or
 * filtered by an int code type, created from identifiers with an access level, and deleted singly
 * or all together. KeyToIdentifiers turns a stored key back into identifiers.
 */
using dralaria.driver.bolid.module.api.models;
using dralaria.boilerplate.common;

using Person = dralaria.boilerplate.data.model.Person;
using IIdentifier = dralaria.boilerplate.data.model.IIdentifier;

namespace dralaria.driver.bolid.module.api.interfaces;
public interface IKeyApi
{
    IAsyncEnumerable<IApiResult<TKeyData[]>> GetKeysByType(int bolidPersonId, int codeType, CancellationToken token);

    IAsyncEnumerable<IApiResult<TKeyData[]>> GetAllKeys(int bolidPersonId, CancellationToken token);

    /// <summary>
    /// Takes a main and an additional identifier plus both the Bolid person id and the access level
    /// id the key is tied to.
    /// </summary>
    Task<IApiResult<TKeyData>> CreateKey(Person person, IIdentifier identifier, IIdentifier additionalIdentifier, int bolidPersonId, int accessLevelId, CancellationToken token);

    IAsyncEnumerable<IApiResult<TKeyData>> CreateKeys(Person person, int bolidPersonId, int accessLevelId, CancellationToken token);

    Task<IApiResult> DeleteKey(TKeyData key, CancellationToken token);

    IAsyncEnumerable<IApiResult> DeleteAllKeys(int bolidPersonId, CancellationToken token);

    /// <summary>
    /// Returns a stream, so one key can yield zero, one or several identifiers.
    /// </summary>
    IAsyncEnumerable<IIdentifier> KeyToIdentifiers(TKeyData key, CancellationToken token);
}
