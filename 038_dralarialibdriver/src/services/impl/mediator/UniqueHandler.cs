/*
 * Looks for another unit that clashes with a given uid by calling FindSameUnique over the root
 * unit. A null result means no clash. When the download configuration disables uniqueness
 * validation, null is returned without searching.
 */
using dralaria.lib.driver.@extension;
using dralaria.primitives.dto.meta;
using dralaria.primitives.dto.option;
using dralaria.primitives.poco.interfaces;
using MediatR;
using Microsoft.Extensions.Options;
using Unit = dralaria.primitives.dto.meta.Unit;

namespace dralaria.lib.driver.services.impl.mediator;

public class UniqueHandler(IOptions<BaseDownloadConfiguration> downloadConfigOptions) :
    IRequestHandler<GenericRequest<string, IUnit, Unit, IUnit>, IUnit>
{
    public Task<IUnit> Handle(GenericRequest<string, IUnit, Unit, IUnit> request, CancellationToken cancellationToken)
    {
        if (downloadConfigOptions.Value.DisableUniquenessValidation)
            return Task.FromResult<IUnit>(null);
        // The request order is uid, the unit being checked, then the root unit to search.
        var (uid, unit, rootUnit) = request;
        return Task.FromResult<IUnit>(unit.FindSameUnique(uid, rootUnit));
    }
}
