/*
 * MediatR handlers that turn request payloads into state objects through an injected factory. A
 * list of states is frozen into an immutable list and wrapped as one IStates. A tuple of id,
 * owner, type, timestamp and validity becomes a single IState. Both handlers finish synchronously
 * through Task.FromResult.
 */
using System.Collections.Immutable;
using dralaria.driver.adapter.requests;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using MediatR;

namespace dralaria.driver.adapter.handlers;

public class HandlerState(IFactory factory) :
    IRequestHandler<RequestGeneric<List<IState>, IStates>, IStates>,
    IRequestHandler<RequestGeneric<(
        string id,
        string owner,
        string type,
        string timeStamp,
        bool isValid
        ), IState
    >, IState
>
{
    private readonly IFactory _factory = factory;


    public Task<IStates> Handle(RequestGeneric<List<IState>, IStates> request, CancellationToken cancellationToken)
    {
        return Task.FromResult(
            _factory.CreateStates(request.Poco.ToImmutableList())
        );
    }

    public Task<IState> Handle(RequestGeneric<(string, string, string, string, bool), IState> request, CancellationToken cancellationToken)
    {
        // Tuple items are passed by position, Item1 to Item5, in the order of the named tuple in
        // the interface list.
        return Task.FromResult(_factory.CreateState(
            request.Poco.Item1,
            request.Poco.Item2,
            request.Poco.Item3,
            request.Poco.Item4,
            request.Poco.Item5
        ));
    }
}
