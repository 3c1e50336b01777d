/*
 * Keeps people in the local model in step with a Bolid Orion device through the context Orion API,
 * and stores links that map each person's Uid (InnerId) to the device person Id (OuterId) in the
 * repository. Public methods return async streams of IApiResult, so callers see each step's
 * outcome as it happens. addOrUpdatePerson is the shared path for create, bulk create and update;
 * once the person record exists it calls the time zone, access level and key APIs in a fixed
 * order. Bulk creation first clears access levels, time zones and non-owner persons. Every person
 * delete goes through the device call before its link is removed.
 */
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data;
using dralaria.boilerplate.data.model;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.consts;
using dralaria.driver.bolid.module.interfaces;
using dralaria.driver.bolid.module.utils;
using dralaria.lib.draw.service;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.bolid.module.api.impl;

internal sealed class EmployeeApi(
    IImageConverter<services.BolidDriver> imageConverter,
    IContextOrionApi orionApi,
    IAccessLevelApi accessLevelApi,
    ITimeZoneApi timeZoneApi,
    IKeyApi keyApi,
    IBolidRepository repository,
    IOptions<BolidOptions> options,
    ILogger logger
) : IPersonApi
{
    private readonly IImageConverter<services.BolidDriver> _imageConverter = imageConverter;
    private readonly IContextOrionApi _orionApi = orionApi;
    private readonly IAccessLevelApi _accessLevelApi = accessLevelApi;
    private readonly ITimeZoneApi _timeZoneApi = timeZoneApi;
    private readonly IKeyApi _keyApi = keyApi;
    private readonly IBolidRepository _repository = repository;
    private readonly IOptions<BolidOptions> _options = options;
    private readonly ILogger _logger = logger;

    /// <summary>
    /// Creating and updating share one path, so creating a person who already has a link updates
    /// that record, and a person with no access point under root is deleted instead.
    /// </summary>
    public async IAsyncEnumerable<IApiResult> CreateUser(Person person, IUnit root, [EnumeratorCancellation] CancellationToken token = default)
    {
        await foreach (var result in addOrUpdatePerson(person, root, token))
            yield return result;
    }

    /// <summary>
    /// Progress values are fixed per phase rather than counted: 5 while access levels are deleted,
    /// 15 for time zones, 20 for persons, 50 for every result of every added person, and 100 once
    /// at the end.
    /// </summary>
    public async IAsyncEnumerable<IApiResult<float>> CreateUsers(IAsyncEnumerable<Person> personStream, IUnit root, [EnumeratorCancellation] CancellationToken token = default)
    {
        await foreach (var result in _accessLevelApi.DeleteAllAccessLevels(token))
            yield return new ApiResult<float>(5, result);

        await foreach (var result in _timeZoneApi.DeleteAllTimeZones(token))
            yield return new ApiResult<float>(15, result);

        await foreach (var result in deleteAllPersons(token))
            yield return new ApiResult<float>(20, result);

        await foreach (var person in personStream)
        {
            // Cancellation ends the stream quietly, so no final 100 result is produced.
            if (token.IsCancellationRequested)
                yield break;

            // Every wrapped result gets this Error text, successful ones included; a null Error
            // becomes an empty first segment, giving ". Uid: 7. Name: ...".
            await foreach (var result in addOrUpdatePerson(person, root, token))
                yield return new ApiResult<float>(50, result) { Error = string.Join(". ", [result.Error, $"Uid: {person.Uid}. Name: {person.Bio.Name} {person.Bio.Surname} {person.Bio.Patronymic}"]) };
        }

        yield return new ApiResult<float>(100, new ApiResult());
    }

    public async IAsyncEnumerable<IApiResult> UpdateUser(Person oldPerson, Person newPerson, IUnit root, [EnumeratorCancellation] CancellationToken token = default)
    {
        // The XOR is true only when the visitor flag differs between old and new, in either
        // direction; the old device record is then removed so the person is added again as the
        // other kind.
        var change = oldPerson.IsVisitor() ^ newPerson.IsVisitor();

        if (change)
        {
            await foreach (var result in DeleteUser(oldPerson, token))
            {
                yield return result;
                // DeleteUser yields only on failure, so any yielded result here stops the update
                // before re-adding.
                if (!result.Success)
                    yield break;
            }
        }

        await foreach (var result in addOrUpdatePerson(newPerson, root, token))
            yield return result;
    }

    public async IAsyncEnumerable<IApiResult> DeleteUser(Person person, [EnumeratorCancellation] CancellationToken token = default)
    {
        // With no stored link for this Uid on the current device, the stream ends empty and
        // nothing is deleted.
        var device = await _repository.GetLink<BolidPersonLink>(_orionApi.Context.DeviceId
            , x => x.BolidPersonLinks
            , x => x.InnerId == person.Uid
            , token
        );

        if (!device.Success)
            yield break;

        // The full device record is fetched because deletePersonWithLink needs it for the owner
        // check and the delete request.
        var getPersonApiResult = await _orionApi.GetPersonByIdAsync(new GetPersonByIdRequest { Id = device.Result.OuterId, WithoutPhoto = true }, token);
        if (!getPersonApiResult.Success)
        {
            yield return getPersonApiResult;
            yield break;
        }

        // A successful delete yields nothing; only a failure is reported.
        var deleteResult = await deletePersonWithLink(getPersonApiResult.Result, token);
        if (!deleteResult.Success)
            yield return deleteResult;
    }

    public async IAsyncEnumerable<IApiResult<TPersonData[]>> GetPeople(bool isEmployees, bool isVisitors, [EnumeratorCancellation] CancellationToken token = default)
    {
        // The total count drives paging; if it cannot be read, one null-data result carrying the
        // error is returned.
        var apiCountResult = await _orionApi.GetPersonsCountAsync(new GetPersonsCountRequest { IsEmployees = isEmployees, IsVisitors = isVisitors }, token);
        if (!apiCountResult.Success)
        {
            yield return new ApiResult<TPersonData[]>(null, apiCountResult);
            yield break;
        }

        var rq = new ListRequest(_options.Value.UnitsPerRequest, apiCountResult.Result);

        // Pages are requested with the offset and count from rq.NextOffset until it returns false.
        while (rq.NextOffset(out int offset, out int _count))
        {
            // Unlike CreateUsers, cancellation here throws instead of ending the stream.
            token.ThrowIfCancellationRequested();

            var getPersonsResult = await _orionApi.GetPersonsAsync(new GetPersonsRequest { IsEmployees = isEmployees, IsVisitors = isVisitors, Count = _count, Offset = offset, WithoutPhoto = true }, token);

            // A failed page is yielded and paging continues; deleteAllPersons is the caller that
            // stops at the first failure.
            yield return getPersonsResult;
        }
    }

    private async IAsyncEnumerable<IApiResult> addOrUpdatePerson(Person person, IUnit root, [EnumeratorCancellation] CancellationToken token = default)
    {
        var result = new { person };

        // A person with no own access point under root is removed from the device rather than
        // written.
        var hasAccess = result.person.AnyOwnAccessPoint(root);

        if (!hasAccess)
        {
            await foreach (var res in DeleteUser(result.person, token))
                yield return res;

            yield break;
        }

        var device = await _repository.GetLink<BolidPersonLink>(_orionApi.Context.DeviceId
            , x => x.BolidPersonLinks
            , x => x.InnerId == result.person.Uid
            , token
        );

        // The tab number lookup finds a device record for this Uid whether or not a link exists.
        var getPersonApiResult = await _orionApi.GetPersonByTabNumberAsync(new GetPersonByTabNumberRequest { TabNum = result.person.Uid, WithoutPhoto = true }, token);

        // The linked OuterId is passed into the converted person so an update targets the right
        // record; with no link it is null.
        int? id = device.Success ? device.Result.OuterId : null;

        var bolidPerson = await result.person.ToBolidPerson(id, _imageConverter, token);

        IApiResult<TPersonData> apiResult;

        // Three cases: link and record found, so keys are cleared and the record updated; link but
        // no record, so the person is added and the link rewritten; no link, so any record with
        // this tab number is deleted (its result ignored, owners refused) and the person added.
        if (device.Success)
        {
            if (getPersonApiResult.Success)
            {
                // удалить старые ключи что бы синхронизировать с ключами из данной команды
                await foreach (var apiResultKeyDelete in _keyApi.DeleteAllKeys(device.Result.OuterId, token))
                {
                    yield return apiResultKeyDelete;
                }

                var rqUpdate = new UpdatePersonRequest { PersonData = bolidPerson };
                apiResult = await _orionApi.UpdatePersonAsync(rqUpdate, token);
            }
            else
            {
                apiResult = await addPerson(result.person, bolidPerson, token);
            }
        }
        else
        {
            // с личным Id на конроллере может отсутствовать файл Контроллер Орион PRO.xml
            // он нужен для того чтобы все проходило без ошибок
            if (getPersonApiResult.Success)
                await deletePersonWithLink(getPersonApiResult.Result, token);
            apiResult = await addPerson(result.person, bolidPerson, token);
        }

        // A failed add or update stops here, before time zones, access levels, keys or blocking.
        if (!apiResult.Success)
        {
            yield return apiResult;
            yield break;
        }

        // The Id from the add or update response is the one keys are attached to below.
        bolidPerson.Id = apiResult.Result.Id;

        // Time zones are created before access levels, and their failures do not stop the
        // sequence.
        await foreach (var apiResultTimeZone in _timeZoneApi.CreateTimeZones(root, result.person, token))
        {
            yield return apiResultTimeZone;
        }

        await foreach (var apiResultAccessLevel in _accessLevelApi.CreateAccessLevels(root, result.person, token))
        {
            yield return apiResultAccessLevel;
            // A failed access level ends the method, so later access levels, their keys and the
            // block step are skipped.
            if (!apiResultAccessLevel.Success)
                yield break;

            // Keys are created separately for each access level, using that level's Id.
            await foreach (var apiResultKey in _keyApi.CreateKeys(result.person, bolidPerson.Id, apiResultAccessLevel.Result.Id, token))
            {
                yield return apiResultKey;
            }
        }

        // Установка признака блокировки после создания карт доступа
        var rqBlock = new BlockPersonRequest { PersonData = bolidPerson, Blocked = result.person.Properties.IsBlocked };
        var blockApiResult = await _orionApi.BlockPersonAsync(rqBlock, token);

        yield return blockApiResult;
    }

    /// <summary>
    /// The link is saved only after a successful add and always records the Id the device assigned;
    /// the result of UpdateLink is not checked.
    /// </summary>
    private async Task<IApiResult<TPersonData>> addPerson(Person person, TPersonData bolidPerson, CancellationToken token)
    {
        var rq = new AddPersonRequest { PersonData = bolidPerson };
        var addPersonApiResult = await _orionApi.AddPersonAsync(rq, token);

        if (addPersonApiResult.Success)
        {
            var idLink = new BolidPersonLink { BolidDeviceId = _orionApi.Context.DeviceId, InnerId = person.Uid, OuterId = addPersonApiResult.Result.Id };
            await _repository.UpdateLink(x => x.BolidPersonLinks, idLink, token);
        }

        return addPersonApiResult;
    }

    private async IAsyncEnumerable<IApiResult> deleteAllPersons([EnumeratorCancellation] CancellationToken token = default)
    {
        // Every page is read before any delete, so offsets are not shifted by removed persons.
        var pages = new List<IApiResult<TPersonData[]>>();
        await foreach (var page in GetPeople(true, true, token))
        {
            pages.Add(page);
            // Collection stops at the first failing page.
            if (!page.Success)
                break;
        }

        foreach (var result in pages)
        {
            // Pages before a failed page are still deleted; the failure is then reported and the
            // stream ends without clearing links.
            if (!result.Success)
            {
                yield return result;
                yield break;
            }

            // Owner records are never deleted.
            var persons = result.Result
                .Where(x => !x.IsOwner());

            foreach (var person in persons)
            {
                var rq = new DeletePersonRequest { PersonData = person };
                var deletePersonApiResult = await _orionApi.DeletePersonAsync(rq, token);
                // A failed person delete is reported but does not stop the loop.
                yield return deletePersonApiResult;
            }
        }

        // All links for the device are removed at the end, whatever the individual delete results
        // were.
        var deleteResult = await _repository.DeleteAllLinks<BolidPersonLink>(_orionApi.Context.DeviceId
            , x => x.BolidPersonLinks
            , token
        );

        yield return deleteResult;

        _logger.LogDebug(Driver.LogId, "All persons has been deleted");
    }

    private async Task<IApiResult> deletePersonWithLink(TPersonData bolidPerson, CancellationToken token)
    {
        // Owner records are refused before any device call, and a failed result is returned.
        if (bolidPerson.IsOwner())
        {
            _logger.LogWarning(Driver.LogId, "Unable to delete person owner. Id: {0}", bolidPerson.Id);
            return new ApiResult(false, "Unable to delete person owner");
        }

        var rq = new DeletePersonRequest { PersonData = bolidPerson };
        var deletePersonApiResult = await _orionApi.DeletePersonAsync(rq, token);

        if (deletePersonApiResult.Success)
        {
            // The link is matched by OuterId against the device Id and removed only after the
            // device delete succeeds.
            await _repository.DeleteLink<BolidPersonLink>(_orionApi.Context.DeviceId
                , x => x.BolidPersonLinks
                , x => x.OuterId == bolidPerson.Id
                , token
            );
        }

        return deletePersonApiResult;
    }
}
