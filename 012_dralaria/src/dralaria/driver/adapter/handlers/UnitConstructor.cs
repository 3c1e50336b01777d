/*
 * Handles unit-construction requests, such as those sent by the tree cloning extensions, and
 * builds the unit with the injected factory. One handler takes ready settings; the other first
 * turns a plain dictionary into settings through the same factory. Both complete synchronously.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using dralaria.driver.adapter.abstractions;
using MediatR;

namespace dralaria.driver.adapter.handlers;

public class UnitConstructor:
    IRequestHandler<GenericRequest<
        string, 
        string,
        string,
        string,
        ISettings,
        IUnit>,
        IUnit
    >,
    IRequestHandler<GenericRequest<
        string,
        string,
        string,
        string,
        IDictionary<string, object>,
        IUnit>,
        IUnit
>
{
    private readonly IFactory _factory;

    public UnitConstructor(IFactory unitFactories)
    {
        _factory = unitFactories;
    }


    public Task<IUnit> Handle(GenericRequest<string, string, string, string, ISettings, IUnit> request, CancellationToken cancellationToken)
    {
        // Deconstruction follows the request's field order: owner, internal type, uid, name,
        // settings. The factory takes uid and name before type, so the order is rearranged in the
        // call.
        var (owner, type, uid, name, settings) = request;

        return Task.FromResult(_factory.CreateUnit(owner, uid, name, type, settings));
    }

    public Task<IUnit> Handle(GenericRequest<string, string, string, string, IDictionary<string, object>, IUnit> request, CancellationToken cancellationToken)
    {
        var (owner, type, uid, name, values) = request;
        // Raw values become a settings object first, then follow the same path as the other
        // handler.
        var settings = _factory.CreateSettings(values);

        return Task.FromResult(_factory.CreateUnit(owner, uid, name, type, settings));
    }
}
