using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;

namespace dralaria.driver.perco.module.services.data;

/// <summary>
/// Answers a controller's verification request from the access manager's people: the first person
/// who holds a presented identifier and has access at the requesting reader is allowed; otherwise
/// the pass is denied.
/// </summary>
public class PercoVerificationLogic(IDataProvider<Person> personProvider) : IVerificationLogic
{
    public async ValueTask<VerificationResponse<T1, T2>> SendRequest<T1, T2>(VerificationRequest<T1, T2> request, CancellationToken token)
        where T1 : IIdentifier
    {
#pragma warning disable CS0618
        await foreach (var person in personProvider.GetAll(token))
#pragma warning restore CS0618
        {
            if (person is not null && person.IsOwner(request.UnitUid)
                && person.AccessData.Identifiers.Any(x => request.Identifier.Any(id => id.Equals(x))))
                return new(request.RequestId, VerificationResult.Allowed, person.Uid, request.UnitUid, request.Identifier, request.StateObject);
        }

        return new(request.RequestId, VerificationResult.Denied, null, request.UnitUid, request.Identifier, request.StateObject);
    }
}
