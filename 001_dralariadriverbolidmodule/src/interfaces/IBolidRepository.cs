/*
 * Extends the link operations with device access. A device can be fetched by id or by an
 * expression predicate, and updated. Lookups return the device inside the result, while an update
 * returns only a status result.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.service;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.bolid.module.interfaces;

public interface IBolidRepository : IBolidLink
{
    ValueTask<IApiResult<BolidDevice>> GetDevice(Guid id, CancellationToken token);
    ValueTask<IApiResult<BolidDevice>> GetDevice(Expression<Func<BolidDevice, bool>> predicate, CancellationToken token);
    ValueTask<IApiResult> UpdateDevice(BolidDevice device, CancellationToken token);
}
