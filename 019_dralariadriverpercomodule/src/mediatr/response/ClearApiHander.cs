/*
 * MediatR handler that passes the consumer carried in the request's Data to the injected router's
 * RemoveSubscriber and returns whatever the router gives back.
 */
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.mediatr.request;
using MediatR;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.perco.module.mediatr.response
{
	public class ClearApiHander : IRequestHandler<Generic<ITransportConsumer, ITransportConsumer>, ITransportConsumer>
	{
		private readonly IPercoRouter _router;
		public ClearApiHander(IPercoRouter router)
		{
			this._router = router;
		}
		public Task<ITransportConsumer> Handle(Generic<ITransportConsumer, ITransportConsumer> request, CancellationToken cancellationToken)
		{
			ITransportConsumer transportConsumer = this._router.RemoveSubscriber<ITransportConsumer>(request.Data);
			// The removal has already run on the caller's thread, so the task is returned already
			// completed.
			return Task.FromResult(transportConsumer);
		}
	}
}
