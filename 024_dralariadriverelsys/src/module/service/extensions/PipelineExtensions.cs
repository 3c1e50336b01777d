/*
 * Registers a keyed Polly resilience pipeline for calls that return SubmitChangesResponse, with
 * retry settings read from configuration. Options are bound from the driver's configuration
 * section, and when the pipeline is built, the entry in the Polly list whose key matches the
 * pipeline key is chosen, or defaults are used. Calls are retried with exponential backoff only
 * while the API reports failure, and each retry is logged.
 */
using System.Linq;
using System.Threading.Tasks;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.consumer.pipeline.requests;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Polly;
using Polly.Retry;

namespace dralaria.driver.elsys.module.service.extensions;

internal static class PipelineExtensions
{
    public static void AddApiResiliencePipeline(this IServiceCollection services, IConfiguration config)
    {
        // The section name matches the pipeline key below, so the PipelineKey entries in the bound
        // Polly list are compared against that same string.
        services.AddOptions<PollyOptions>().Bind(config.GetSection("dralaria.driver.elsys"));

        services.AddResiliencePipeline<string, SubmitChangesResponse>("dralaria.driver.elsys",
            (pipelineBuilder, context) =>
            {
                IOptions<PollyOptions>? pollyOptions = context.ServiceProvider.GetService<IOptions<PollyOptions>>();
                // If no options are registered, defaults are used, so building the pipeline does
                // not fail.
                pollyOptions ??= Options.Create(new PollyOptions());

                ILoggerFactory? loggerFactory = context.ServiceProvider.GetRequiredService<ILoggerFactory>();
                ILogger? logger = loggerFactory.CreateLogger(context.PipelineKey);

                // The first entry with the matching PipelineKey is used, and if none matches, a
                // default PipelineOptions supplies the attempts and delays.
                PipelineOptions? strategyOptions =
                    pollyOptions.Value.Polly.FirstOrDefault(x => x.PipelineKey == context.PipelineKey);
                strategyOptions ??= new PipelineOptions();

                pipelineBuilder.InstanceName = "external-api";

                // A retry happens only when a result exists and it reports failure. A thrown
                // exception leaves Result null, so it is not retried and passes to the caller, and
                // a null result is returned as it is.
                static ValueTask<bool> ShouldHandle(RetryPredicateArguments<SubmitChangesResponse> args)
                {
                    SubmitChangesResponse? result = args.Outcome.Result;
                    return ValueTask.FromResult(result != null && !result.ApiResult.IsSuccess);
                }

                // With Delay at 1s, the waits grow as 1s, 2s, 4s and so on, capped at MaxDelay,
                // for at most Attempts retries.
                pipelineBuilder.AddRetry(new RetryStrategyOptions<SubmitChangesResponse>
                {
                    Name = "exponential-retry",
                    ShouldHandle = ShouldHandle,
                    MaxRetryAttempts = strategyOptions.Attempts,
                    MaxDelay = strategyOptions.MaxDelay,
                    Delay = strategyOptions.Delay,
                    BackoffType = DelayBackoffType.Exponential,
                    OnRetry = args =>
                    {
                        // AttemptNumber starts at zero, so one is added. With Attempts = 3,
                        // retries 1 and 2 log a warning and retry 3, the last, logs an error.
                        int attempt = args.AttemptNumber + 1;
                        LogLevel level = attempt < strategyOptions.Attempts ? LogLevel.Warning : LogLevel.Error;

                        logger.Log(level, DriverConstants.LOG_ID, "[{operation}] Retry #{n}/{max}. Error: {error}",
                            args.Context.OperationKey,
                            attempt,
                            strategyOptions.Attempts,
                            args.Outcome.Result?.ApiResult.Error);

                        return ValueTask.CompletedTask;
                    }
                });
            });
    }
}
