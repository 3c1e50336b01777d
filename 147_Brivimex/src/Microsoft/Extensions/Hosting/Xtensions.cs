/*
 * Lets a host builder register the telegram client; registration runs inside ConfigureServices
 * when the host is built, and the builder is returned for chaining.
 */
#region imports

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Brivimex.Service;
using Brivimex.Service.Notification.Telegram;

#endregion

namespace Microsoft.Extensions.Hosting
{
    public static class Xtensions
    {
        #region methods

        public static IHostBuilder AddTelegramClient(this IHostBuilder @this) => @this.ConfigureServices(serviceCollection => serviceCollection.AddTelegramClient());

        #endregion
    }
}
