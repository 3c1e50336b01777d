/*
 * Blocks a submit when the target device currently reports a lost or unknown link. The check reads
 * the device's current state list. On a block it logs a warning and returns a failed response
 * carrying the shared context. In that case next is never called, so no later stage runs for that
 * request.
 */
using dralaria.driver.elsys.module.api.api_models;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.extensions;
using MediatR;
using Microsoft.Extensions.Logging;
using SubmitChangesRequest = dralaria.driver.elsys.module.consumer.pipeline.requests.SubmitChangesRequest;
using SubmitChangesResponse = dralaria.driver.elsys.module.consumer.pipeline.requests.SubmitChangesResponse;

namespace dralaria.driver.elsys.module.consumer.pipeline.behaviors;

internal sealed class ValidationBehavior(
	ILogger<ValidationBehavior> logger,
	SubmitChangesRequest.SubmitChangesContext context) : IPipelineBehavior<SubmitChangesRequest, SubmitChangesResponse>
{
	private SubmitChangesRequest.SubmitChangesContext _context = context;
	private ILogger<ValidationBehavior> _logger = logger;

	public async Task<SubmitChangesResponse> Handle(
		SubmitChangesRequest request,
		RequestHandlerDelegate<SubmitChangesResponse> next,
		CancellationToken cancellationToken)
	{
		// The device id is only used in the warning message below.
		var deviceId = request.Changes.Device.GetSdkId();
		
		// A state blocks only when it is active and named LINK_LOST or UNKNOWN. For example, an
		// active UNKNOWN blocks, while an inactive LINK_LOST or an active state with any other
		// name passes. An empty state collection lets the request through.
		if (request.Changes.Device.ListCurrentStates.StatesCollection
			.Any(x =>
			{
				var isActive = x.IsActive;
				if (isActive)
				{
					switch (x.State)
					{
						case "LINK_LOST":
						case "UNKNOWN":
							isActive = true;
							break;
						default:
							isActive = false;
							break;
					}
				}
				return isActive;
			}))
		{
			_logger.LogWarning(DriverConstants.LOG_ID,"[{service}{{{hash}}}] Change skipped for device due to link lost. DeviceId: {device}", nameof(ValidationBehavior), request.Hash, deviceId);
			
			// Returning a failure here, rather than throwing, lets outer behaviors such as the
			// transaction see a normal failed result.
			return new SubmitChangesResponse(
				ApiResult<ResponseEnvelope>.Fail(""),
				_context);
		}
		
		return await next();
	}
}
