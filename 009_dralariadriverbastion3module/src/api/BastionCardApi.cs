/*
 * Mirrors a local person record into a remote system as person, card and pass entities. Each
 * change goes out as one batch of packed operations through the update client. Creation sends
 * negative temporary ids, then stores links that pair local keys with the real ids the service
 * returns. Update and delete look up those stored links by the root node's Uid and the person's
 * Uid, plus a derived "{Uid}_pass" key for the pass. Update falls back to create when no person
 * link exists.
 */
using dralaria.boilerplate.data.model;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Services;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Extensions.Logging;
using dralaria.driver.bastion3.module.services.repository;
using dralaria.lib.driver.abstraction;
using Person = dralaria.boilerplate.data.model.Person;
using GrpcPerson = TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.Person;

namespace dralaria.driver.bastion3.module.api;

public class BastionCardApi
{
    private readonly ILogger<BastionCardApi> _logger;
    private readonly IBastionUpdateDataClient _updateClient;
    private readonly IBastion3Repository _repository;
    /// <summary>
    /// Its Uid is the SystemUid scope for every link lookup, write and delete in this class.
    /// </summary>
    private readonly RootNode<IBastion3Api> _root;

    public BastionCardApi(
        ILogger<BastionCardApi> logger,
        IBastionUpdateDataClient updateClient,
        IBastion3Repository repository,
        RootNode<IBastion3Api> root)
    {
        _logger = logger;
        _updateClient = updateClient;
        _repository = repository;
        _root = root;
    }

    public async ValueTask CreateCardAsync(Person model, CancellationToken token)
    {
        _logger.LogDebug("Creating user: {uid}", model.Uid);

        var operations = new List<Any>();

        // Negative placeholder ids let the pass point at the person and card in the same batch
        // before the service has assigned real ids; the response's TempIdsMap translates them
        // afterwards.
        const int tempPersonId = -101;
        const int tempCardId = -102;
        const int tempPassId = -103;

        operations.Add(Any.Pack(new AddPerson
        {
            Person = new GrpcPerson
            {
                Id = tempPersonId,
                Name = string.IsNullOrWhiteSpace(model.Bio.Surname) ? "Unknown" : model.Bio.Surname,
                FirstName = model.Bio.Name ?? ""
            }
        }));

        // Only the first identifier is considered; any others are ignored.
        var identifier = model.AccessData?.Identifiers?.FirstOrDefault();
        long cardCode = 0;

        // Only smart-card identifiers produce a card code. A failed parse leaves cardCode at 0, so
        // "12345" gives 12345 and adds a card, while "abc" gives 0 and skips it.
        if (identifier is Identifier<SmartCard> smartCard) 
            long.TryParse(smartCard.Id.Card, out cardCode);

        if (identifier != null && cardCode > 0)
        {

            operations.Add(Any.Pack(new AddCard
            {
                Card = new Card
                {
                    Id = tempCardId,
                    FullCardCode = cardCode
                }
            }));
        }

        // Every new pass gets access level 1.
        int accLevelId = 1;

        var newPass = new Pass
        {
            Id = tempPassId,
            PersonId = tempPersonId,
            AccessLevelId = accLevelId,
            Status = PassStatus.Active,
        };

        // Same condition as the card operation above, so the pass references tempCardId only when
        // that card is part of this batch.
        if (identifier != null && cardCode > 0)
        {
            newPass.CardId = tempCardId;
        }

        operations.Add(Any.Pack(new AddPass
        {
            Pass = newPass
        }));

        // Operations are sent in the order person, card, pass, so each later entry can use the
        // temporary ids of the earlier ones.
        var response = await _updateClient.UpdateDataAsync(operations, token);

        // Links are written only after the remote call returns; if it throws, nothing is stored
        // locally.
        await SaveLinksToDatabase(model, identifier, response.TempIdsMap, tempPersonId, tempCardId, tempPassId, token);

        _logger.LogInformation("User {uid} successfully created.", model.Uid);
    }

    public async ValueTask UpdateCardAsync(Person model, CancellationToken token)
    {
        _logger.LogDebug("Updating user: {uid}", model.Uid);

        var personLink = await _repository.PersonLinks.GetByInnerId(_root.Uid, model.Uid, token);

        if (personLink == null)
        {
            // A missing link is treated as a new person, so the full create batch runs instead.
            _logger.LogWarning("User {uid} not found, calling Create.", model.Uid);
            await CreateCardAsync(model, token);
            return;
        }

        var operations = new List<Any>();

        operations.Add(Any.Pack(new UpdatePerson
        {
            Person = new GrpcPerson
            {
                Id = personLink.OuterId,
                Name = string.IsNullOrWhiteSpace(model.Bio.Surname) ? "Unknown" : model.Bio.Surname,
                FirstName = model.Bio.Name
            }
        }));

        // This key must match the one written in SaveLinksToDatabase, or the pass link is never
        // found.
        var passUid = $"{model.Uid}_pass";
        var passLink = await _repository.PassLinks.GetByInnerId(_root.Uid, passUid, token);

        // Without a pass link only the person is updated; the card is not touched on update.
        if (passLink != null)
        {
            int accessLevelId = 1;

            operations.Add(Any.Pack(new UpdatePass
            {
                Pass = new Pass
                {
                    Id = passLink.OuterId,
                    PersonId = personLink.OuterId,
                    AccessLevelId = accessLevelId
                }
            }));
        }

        await _updateClient.UpdateDataAsync(operations, token);

        _logger.LogInformation("User {uid} updated.", model.Uid);
    }

    public async ValueTask DeleteCardAsync(Person model, CancellationToken token)
    {
        var personLink = await _repository.PersonLinks.GetByInnerId(_root.Uid, model.Uid, token);
        // With no person link there is nothing remote to remove, and no local links are deleted
        // either.
        if (personLink == null) return;

        var operations = new List<Any>();

        var passUid = $"{model.Uid}_pass";
        var passLink = await _repository.PassLinks.GetByInnerId(_root.Uid, passUid, token);
        if (passLink != null)
        {
            // The pass is queued first and the person last, so dependents are removed before the
            // entities they reference.
            operations.Add(Any.Pack(new DeletePass { PassId = passLink.OuterId }));
        }

        var identifier = model.AccessData?.Identifiers?.FirstOrDefault();
        if (identifier != null)
        {
            var cardLink = await _repository.CardLinks.GetByInnerId(_root.Uid, identifier.Uid, token);
            if (cardLink != null)
            {
                operations.Add(Any.Pack(new DeleteCard { CardId = cardLink.OuterId }));
            }
        }

        operations.Add(Any.Pack(new DeletePerson { PersonId = personLink.OuterId }));

        await _updateClient.UpdateDataAsync(operations, token);

        // Local links are removed only after the remote batch succeeds; the pass and card deletes
        // run by key even if no link was found.
        await _repository.PersonLinks.DeleteByInnerIds(_root.Uid, [model.Uid], token);
        await _repository.PassLinks.DeleteByInnerIds(_root.Uid, [passUid], token);
        if (identifier != null)
            await _repository.CardLinks.DeleteByInnerIds(_root.Uid, [identifier.Uid], token);

        _logger.LogInformation("User {uid} deleted.", model.Uid);
    }

    /// <summary>
    /// Writes each link separately, and only when its temporary id appears in the returned map.
    /// </summary>
    private async Task SaveLinksToDatabase(
        Person model,
        IIdentifier? identifier,
        IDictionary<int, int> tempIdsMap,
        int tempPersonId,
        int tempCardId,
        int tempPassId,
        CancellationToken token)
    {
        if (tempIdsMap.TryGetValue(tempPersonId, out var realPersonId))
        {
            await _repository.PersonLinks.AddOrUpdateRange(new[]
            {
                new BastionPersonLink
                {
                    SystemUid = _root.Uid,
                    InnerId = model.Uid,
                    OuterId = realPersonId
                }
            }, token);
        }

        // The card link is keyed by the identifier's Uid, which is the key DeleteCardAsync uses to
        // find it.
        if (identifier != null && tempIdsMap.TryGetValue(tempCardId, out var realCardId))
        {
            await _repository.CardLinks.AddOrUpdateRange(new[]
            {
                new BastionCardLink
                {
                    SystemUid = _root.Uid,
                    InnerId = identifier.Uid,
                    OuterId = realCardId
                }
            }, token);
        }

        if (tempIdsMap.TryGetValue(tempPassId, out var realPassId))
        {
            var passUid = $"{model.Uid}_pass";
            await _repository.PassLinks.AddOrUpdateRange(new[]
            {
                new BastionPassLink
                {
                    SystemUid = _root.Uid,
                    InnerId = passUid,
                    OuterId = realPassId
                }
            }, token);
        }
    }
}
