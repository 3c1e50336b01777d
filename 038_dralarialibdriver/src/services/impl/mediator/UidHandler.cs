/*
 * Asks the injected generator for a unit's uid, and turns a null result into an ArgumentException.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using MediatR;

namespace dralaria.lib.driver.services.impl.mediator;

public class UidHandler(IUidGenerator<IUnit> generator) :
    IRequestHandler<GenericRequest<IUnit, string, string, string>, string>
{
    public async Task<string> Handle(GenericRequest<IUnit, string, string, string> request,
        CancellationToken cancellationToken)
    {
        // The request order is unit, device, service, while the generator takes device, service,
        // unit.
        var (unit, device, service) = request;
        return await generator.CreateIdAsync(device, service, unit) ?? throw new ArgumentException();
    }
}
