using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.perco.module.services.api.extensions;

namespace dralaria.driver.perco.module.services.data;

/// <summary>
/// Answers a controller's verification request from the access manager's people: the first person
/// who holds a presented card, is not blocked and has access at the requesting reader is allowed;
/// otherwise the pass is denied. Cards match by the number the controller holds for them, as the
/// upload writes it, whatever their block.
/// </summary>
public class PercoVerificationLogic(IDataProvider<Person> personProvider) : IVerificationLogic
{
    public async ValueTask<VerificationResponse<T1, T2>> SendRequest<T1, T2>(VerificationRequest<T1, T2> request, CancellationToken token)
        where T1 : IIdentifier
    {
        var cards = request.Identifier.Select(id => Number(id)).ToHashSet();
#pragma warning disable CS0618
        await foreach (var person in personProvider.GetAll(token))
#pragma warning restore CS0618
        {
            if (person is not null && !person.Properties.IsBlocked && person.IsOwner(request.UnitUid)
                && person.AccessData.Identifiers.Any(x => Number(x) is { } number && cards.Contains(number)))
                return new(request.RequestId, VerificationResult.Allowed, person.Uid, request.UnitUid, request.Identifier, request.StateObject);
        }

        return new(request.RequestId, VerificationResult.Denied, null, request.UnitUid, request.Identifier, request.StateObject);
    }

    private static string? Number(IIdentifier id) =>
        id is Identifier<Wiegand> or Identifier<SmartCard> ? AccessFactories.CreateUid("", id).Value : null;
}
