using Brivimex.Service;
using Brivimex.Service.NCHost.Client;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class Xtensions
    {
        /// <summary>
        /// TryAdd keeps a factory registered earlier, so repeat calls add nothing.
        /// </summary>
        public static IServiceCollection AddNCHostClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IEndpointFactory<INCHostClient>, NCHostClientFactory>();
            return @this;
        }
    }
}
