/*
 * Registers the dynamic update pipeline as one handler chain resolved through
 * IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>. ConsumeUpdateHandler is the
 * innermost handler, and each Decorate call wraps the registration made before it. A request
 * therefore enters DynamicExceptionHandler first, then EachUpdateHandler, and passes inward down
 * to ConsumeUpdateHandler.
 */
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using static Ixraren.Am.Dynamic.ListUpdatesResponse.Types;

namespace dralaria.ixraren.driver.module.services.pipelines.dynamic_pipeline;

internal static class DynamicPipelineServiceExtensions
{
    public static IServiceCollection AddDynamicPipelineService(this IServiceCollection services)
    {
        // Scoped, so every handler resolved in one scope shares a single context instance. The
        // handlers shown read the current update and entity uid from it and write the old and new
        // entity to it.
        services.AddScoped<DynamicUpdateContext>();
        services.AddTransient<IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>, ConsumeUpdateHandler>();
        services.Decorate<IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>, TimezoneHandler>();
        services.Decorate<IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>, LevelHandler>();
        services.Decorate<IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>, PersonHandler>();
        services.Decorate<IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>, DepartmentHandler>();
        services.Decorate<IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>, EntityResolverHandler>();
        services.Decorate<IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>, EntityUidResolverHandler>();
        services.Decorate<IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>, EachUpdateHandler>();
        services.Decorate<IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>, DynamicExceptionHandler>();
        return services;
    }
}
