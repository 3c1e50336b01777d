/*
 * Answers two MediatR request shapes for a data bus of IIxrarenModel items. A request carrying a
 * device controller gets a new bus from the factory, and the controller itself is never read. A
 * request carrying a bus hands that bus to the router and yields true once the router's Add
 * completes.
 */
using dralaria.driver.adapter.requests;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using MediatR;

namespace dralaria.driver.adapter.handlers;
public class HandlerBus :
        IRequestHandler<RequestGeneric<IDeviceController, IDataBus<IIxrarenModel>>, IDataBus<IIxrarenModel>>
      , IRequestHandler<RequestGeneric<IDataBus<IIxrarenModel>, bool>              , bool>
{
    private readonly IFactory _factory;
    private readonly IIxrarenRouter _ixrarenRouter;

    public HandlerBus(IFactory facroty, IIxrarenRouter ixrarenRouter) =>
        (_factory, _ixrarenRouter) = (facroty, ixrarenRouter);
    

    public Task<IDataBus<IIxrarenModel>> Handle(RequestGeneric<IDeviceController, IDataBus<IIxrarenModel>> request, CancellationToken cancellationToken)
    {
        return Task.FromResult(_factory.CreateDataBus<IIxrarenModel>());
    }

    public async Task<bool> Handle(RequestGeneric<IDataBus<IIxrarenModel>, bool> request, CancellationToken cancellationToken)
    {
        await _ixrarenRouter.Add(request.Poco, cancellationToken);
        return true;
    }
}
