/*
 * Builds units through an injected factory for two MediatR request shapes: one carries ready-made
 * settings, the other a dictionary the factory first turns into settings. Both handlers work
 * synchronously and return the unit as an already-completed task.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using MediatR;

namespace dralaria.lib.driver.services.impl.mediator;

public class UnitConstructor(IFactory unitFactories)
    : 
        IRequestHandler<GenericRequest<string, string, string, string, ISettings, IUnit>, IUnit>,
        IRequestHandler<GenericRequest<string, string, string, string, IDictionary<string, object>, IUnit>, IUnit>
{
    private readonly IFactory _factory = unitFactories;

    public Task<IUnit> Handle(GenericRequest<string, string, string, string, ISettings, IUnit> request, CancellationToken cancellationToken)
    {
        var (uniqueIdentifier, managerType, decoratorType, interfaceType, settings) = request;
        // The request deconstructs with managerType second, but CreateUnit takes decoratorType and
        // interfaceType before managerType, so this reordering must be kept.
        return Task.FromResult(_factory.CreateUnit(uniqueIdentifier, decoratorType, interfaceType, managerType, settings));
    }

    public Task<IUnit> Handle(GenericRequest<string, string, string, string, IDictionary<string, object>, IUnit> request, CancellationToken cancellationToken)
    {
        var (uniqueIdentifier, managerType, decoratorType, interfaceType, concrete) = request;
        // The dictionary becomes settings through CreateSettings<object>, and then the same
        // CreateUnit call as the other handler follows.
        var settings = _factory.CreateSettings<object>(concrete);
        return Task.FromResult(_factory.CreateUnit(uniqueIdentifier, decoratorType, interfaceType, managerType, settings));
    }
}
