/*
 * Registers the MediatR handlers found in the driver's assembly, sets up the chain of behaviors
 * that handles SubmitChangesRequest, and adds the scoped context those behaviors share for each
 * request.
 */
using dralaria.driver.elsys.module.consumer.pipeline.behaviors;
using dralaria.driver.elsys.module.consumer.pipeline.requests;
using dralaria.driver.elsys.module.service;
using MediatR;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.elsys.module.consumer.pipeline
{
    internal static class ServiceExtensions
    {
        public static IServiceCollection AddAcsPipeline(this IServiceCollection services)
        {
            // MediatR runs behaviors in the order they are registered. ExceptionHandlingBehavior
            // therefore wraps all the others, and TransportSendBehavior runs innermost, just
            // before the handler.
            services.AddMediatR(x =>
            {
                x.RegisterServicesFromAssemblyContaining<ElsysDriver>();
                
                x.AddBehavior<IPipelineBehavior<SubmitChangesRequest, SubmitChangesResponse>, ExceptionHandlingBehavior>(
                    ServiceLifetime.Transient);

                x.AddBehavior<IPipelineBehavior<SubmitChangesRequest, SubmitChangesResponse>, ValidationBehavior>(
                    ServiceLifetime.Transient);
                
                x.AddBehavior<IPipelineBehavior<SubmitChangesRequest, SubmitChangesResponse>, TransactionBehavior>(
                    ServiceLifetime.Transient);
                
                x.AddBehavior<IPipelineBehavior<SubmitChangesRequest, SubmitChangesResponse>, IntentTranslationBehavior>(
                    ServiceLifetime.Transient);
                
                x.AddBehavior<IPipelineBehavior<SubmitChangesRequest, SubmitChangesResponse>, ChangesTranslationBehavior>(
                    ServiceLifetime.Transient);    
                
                x.AddBehavior<IPipelineBehavior<SubmitChangesRequest, SubmitChangesResponse>, RetryBehavior>(
                    ServiceLifetime.Transient);
                
                x.AddBehavior<IPipelineBehavior<SubmitChangesRequest, SubmitChangesResponse>, TransportSendBehavior>(
                    ServiceLifetime.Transient);
            });

            // Scoped, so one context is shared by all behaviors of a single request.
            // IntentAcsPipeline creates a new scope for every batch.
            services.AddScoped<SubmitChangesRequest.SubmitChangesContext>();

            return services;
        }
    }
}
