/*
 * Declares a hook that registers services into a collection using the host builder context.
 */
namespace Microsoft.Extensions.DependencyInjection
{
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Hosting;

    public interface IServicesConfiguration
    {
        void Configure(HostBuilderContext hostContext, IServiceCollection services);
    }
}
