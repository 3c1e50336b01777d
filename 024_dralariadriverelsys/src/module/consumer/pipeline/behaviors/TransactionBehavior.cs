/*
 * Wraps the rest of the submit pipeline in a repository transaction. The transaction is committed
 * when the downstream result reports success. It is rolled back when the result reports failure or
 * when any exception escapes. The result is returned unchanged in both non-throwing cases, so
 * callers still see the failure details.
 */
using dralaria.driver.elsys.module.consumer.pipeline.requests;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.service.db;
using MediatR;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.elsys.module.consumer.pipeline.behaviors;

using ILogger = Microsoft.Extensions.Logging.ILogger;
using SubmitChangesRequest = requests.SubmitChangesRequest;
using SubmitChangesResponse = requests.SubmitChangesResponse;

internal sealed class TransactionBehavior(IElsysRepository repository, ILogger<TransactionBehavior> logger)
	: IPipelineBehavior<SubmitChangesRequest, SubmitChangesResponse>
{
	private IElsysRepository _repository = repository;
	private ILogger<TransactionBehavior> _logger = logger;

	public async Task<SubmitChangesResponse> Handle(
		SubmitChangesRequest request,
		RequestHandlerDelegate<SubmitChangesResponse> next,
		CancellationToken token)
	{
		// The transaction is opened before next runs, so every repository write made downstream
		// belongs to it.
		var transaction = await _repository.BeginTransaction(token);
		_logger.LogDebug(DriverConstants.LOG_ID,
			"[{service}{{{hash}}}] Begin transaction. TransactionId: {transaction}", nameof(TransactionBehavior), request.Hash, transaction.TransactionId);
		
		try
		{
			var apiResult = await next();
			
			// Commit depends only on the ApiResult success flag. A failure returned normally, for
			// example one from ValidationBehavior, is rolled back here instead of in the catch
			// block.
			if (apiResult.ApiResult.IsSuccess)
			{
				await _repository.Commit(token);
				_logger.LogDebug(DriverConstants.LOG_ID,
					"[{service}{{{hash}}}] Changes were commited", nameof(TransactionBehavior), request.Hash);
			}
			else
			{
				await _repository.Rollback(token);
				_logger.LogWarning(DriverConstants.LOG_ID,
					"[{service}{{{hash}}}] Changes were rollback", nameof(TransactionBehavior), request.Hash);
			}
			
			return apiResult;
		}
		catch
		{
			// Rollback happens before the bare throw, and the bare throw keeps the original stack
			// trace. If Rollback itself throws, that exception replaces the original one.
			await _repository.Rollback(token);
			_logger.LogWarning(DriverConstants.LOG_ID,
				"[{service}{{{hash}}}] Changes were rollback", nameof(TransactionBehavior), request.Hash);
			throw;
		}
	}
}
