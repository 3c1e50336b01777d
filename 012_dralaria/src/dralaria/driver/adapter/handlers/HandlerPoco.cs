/*
 * Builds DRAREREX messages through AutoMapper for two requests: a pair of settings becomes one
 * SET_PARAMS message, and an action maps directly to a message.
 */
using AutoMapper;
using dralaria.driver.adapter.requests;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using MediatR;

namespace dralaria.driver.adapter.handlers;
public class HandlerPoco :
    IRequestHandler<RequestGeneric<(ISettings, ISettings), DRAREREX.Misc.Msg>, DRAREREX.Misc.Msg>,
    IRequestHandler<RequestGeneric<IAction, DRAREREX.Misc.Msg>               , DRAREREX.Misc.Msg>
{
    private IMapper _mapper;
    public HandlerPoco(IMapper mapper) => _mapper = mapper;

    public Task<DRAREREX.Misc.Msg> Handle(RequestGeneric<(ISettings, ISettings), DRAREREX.Misc.Msg> request, CancellationToken cancellationToken)
    {
        // The left settings are mapped first and the right ones are merged in. Action is assigned
        // last, so it is SET_PARAMS whatever the converter set.
        var(left, right) = request.Poco;
        var r = _mapper.Map<DRAREREX.Misc.Msg>(left);
        r.MergeSettings(right);
        r.Action = "SET_PARAMS";
        return Task.FromResult(r);
    }

    public Task<DRAREREX.Misc.Msg> Handle(RequestGeneric<IAction, DRAREREX.Misc.Msg> request, CancellationToken cancellationToken)
    {
        return Task.FromResult(_mapper.Map<DRAREREX.Misc.Msg>(request.Poco));
    }
}
