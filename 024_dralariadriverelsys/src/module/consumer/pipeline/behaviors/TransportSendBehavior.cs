/*
 * Sends the collected changes to the device through the root's device logic and wraps the outcome
 * in a submit response that carries the shared context. It never calls next, so it is the last
 * stage to do work for the request. Two guards short-circuit before sending: a missing device
 * logic produces a failure, and an empty change list produces a success with an empty envelope.
 * Send exceptions are logged and turned into a failure result instead of being rethrown.
 */
using dralaria.driver.elsys.module.api;
using dralaria.driver.elsys.module.api.api_models;
using dralaria.driver.elsys.module.api.extensions;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.consumer.pipeline.requests;
using dralaria.driver.elsys.module.extensions;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using SubmitChangesRequest = dralaria.driver.elsys.module.consumer.pipeline.requests.SubmitChangesRequest;

namespace dralaria.driver.elsys.module.consumer.pipeline.behaviors;

using SubmitChangesResponse = requests.SubmitChangesResponse;

internal sealed class TransportSendBehavior(
	ILogger<TransportSendBehavior> logger,
	IStringLocalizer<TransportSendBehavior> localizer,
	SubmitChangesRequest.SubmitChangesContext context)
	: IPipelineBehavior<SubmitChangesRequest, SubmitChangesResponse>
{
	private readonly ILogger<TransportSendBehavior> _logger = logger;
	private readonly IStringLocalizer<TransportSendBehavior> _localizer = localizer;
	private readonly SubmitChangesRequest.SubmitChangesContext _context = context;

	public async Task<SubmitChangesResponse> Handle(
		SubmitChangesRequest request,
		RequestHandlerDelegate<SubmitChangesResponse> next,
		CancellationToken cancellationToken)
	{
		// Without device logic there is nothing to send through, so the request fails with a
		// message before any change counts are looked at.
		if (request.Root.DeviceLogic == null)
		{
			_logger.LogError(DriverConstants.LOG_ID, "[{behavior}{{{hash}}}] Service is not initialized", 
				nameof(TransportSendBehavior), request.Hash);
			return new SubmitChangesResponse(
				ApiResult<ResponseEnvelope>.Fail("Service is not initialized"),
				_context);
		}

		// Only Changes is checked, not ChangeItems. An empty Changes list counts as success, so an
		// outer transaction would commit.
		if (_context.Changes.Count == 0)
		{
			_logger.LogWarning(DriverConstants.LOG_ID, 
				"[{behavior}{{{hash}}}] No changes to send", 
				nameof(TransportSendBehavior), request.Hash);
			return new SubmitChangesResponse(
				ApiResult<ResponseEnvelope>.Success(new ResponseEnvelope()), 
				_context);
		}

		_logger.LogDebug(DriverConstants.LOG_ID,
			"[{behavior}{{{hash}}}] Sending changes. ChangesCount: {changes} ChangeItemsCount: {changeItems}. Uid: {uid}",
			nameof(TransportSendBehavior), request.Hash, _context.Changes.Count, _context.ChangeItems.Count, request.Root.Uid);
		
		try
		{
			// The raw SendChange result is converted by AsApiResult with this behavior's logger
			// and localizer, and that conversion decides success or failure.
			return new SubmitChangesResponse(
				(await request.Root.DeviceLogic.SendChange(_context.Changes, cancellationToken)).AsApiResult(_logger,
					_localizer), _context);
		}
		catch (Exception ex)
		{
			_logger.LogError(DriverConstants.LOG_ID, ex, 
				"[{behavior}{{{hash}}}] Failed to send request", 
				nameof(TransportSendBehavior), request.Hash);
		}

		// Reached only after a caught exception. Callers get a failed ApiResult rather than the
		// exception, so outer behaviors handle it through the result's success flag.
		return new SubmitChangesResponse(
			ApiResult<ResponseEnvelope>.Fail(""),
			_context);
	}
}
