/*
 * Acts as a client-side proxy for the remote telegram notification endpoint. The constructor binds
 * it to the TelegramAPI signature for one chosen node. Notify sends its arguments as a command and
 * unwraps the reply payload into a plain list of notification responses, returned inside an
 * MqttResult.
 */
#region imports

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Service.Notification;
using Brivimex.Service.Notification.Telegram.Commands;

#endregion

namespace Brivimex.Service.Notification.Telegram
{
    #region interfaces

    public interface ITelegramClient
    {
        #region methods

        Task<MqttResult<List<NotificationResponseCommon>>> Notify(TelegramNotifyRequestArguments arguments, RequestParameters parameters = null);

        #endregion
    }

    #endregion

    #region internals

    internal class TelegramClient : RemoteEndpoint, ITelegramClient
    {
        #region constructors

        /// <summary>
        /// The node is passed through WithNode on the API signature, so each client targets a
        /// single node; the logger may be null.
        /// </summary>
        public TelegramClient(IServiceContext context, string node = null, ILogger<TelegramClient> logger = null)
            : base(context, TelegramAPI.Signature.WithNode(node), "telegram", logger)
        {
        }

        #endregion

        #region properties / members

        public override IApiEndpointMetadata API => ApiMetadata.FromType<TelegramAPI>();

        #endregion

        #region methods

        /// <summary>
        /// Reads the delivery payload as EntityItems and hands back only its Items list; parameters
        /// may be left null.
        /// </summary>
        public Task<MqttResult<List<NotificationResponseCommon>>> Notify(TelegramNotifyRequestArguments arguments, RequestParameters parameters = null) => Command<TelegramNotifyRequestArguments>(arguments, parameters).AsMqttResult(delivery => delivery.GetPayload<EntityItems<NotificationResponseCommon>>().Items);

        #endregion
    }

    #endregion
}
