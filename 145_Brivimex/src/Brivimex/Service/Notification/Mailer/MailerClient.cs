/*
 * Remote endpoint client for the mailer API, bound to a chosen node, that sends notify commands
 * and unwraps the reply payload into a list of responses.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Notification.Mailer.Commands;
using Brivimex.Service;

namespace Brivimex.Service.Notification.Mailer
{
    class MailerClient : RemoteEndpoint, IMailerClient
    {
        public MailerClient(IServiceContext context,
            string node = null, ILogger<MailerClient> logger = null) : base(context,
            MailerAPI.Signature
                .WithNode(node),
            "mailer", logger)
        {
        }

        public override IApiEndpointMetadata API => ApiMetadata.FromType<MailerAPI>();

        /// <summary>
        /// Sends the arguments as a command, then reads the delivery payload as EntityItems and
        /// returns only its Items list inside the MQTT result.
        /// </summary>
        public Task<MqttResult<List<NotificationResponseCommon>>> Notify(MailNotifyRequestArguments arguments,
            RequestParameters parameters = null)
            => Command(arguments, parameters).AsMqttResult(delivery => delivery.GetPayload<EntityItems<NotificationResponseCommon>>().Items);
    }
}
