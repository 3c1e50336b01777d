/*
 * Declares one disposable operation that walks from a root IUnit. It returns a bare Task, so
 * anything it produces has to leave through the passed IDataBus of IIxrarenModel.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.peridect_plus.module.api.interfaces;

public interface IStateApi : IDisposable
{
    Task GetStates(IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token);
}
