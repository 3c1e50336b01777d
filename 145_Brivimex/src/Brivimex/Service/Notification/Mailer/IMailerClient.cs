/*
 * Contract for sending mail notifications: Notify takes mail arguments and optional parameters and
 * asynchronously yields an MQTT result of responses.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Notification.Mailer.Commands;

namespace Brivimex.Service.Notification.Mailer
{
    public interface IMailerClient
    {
        Task<MqttResult<List<NotificationResponseCommon>>> Notify(MailNotifyRequestArguments arguments,
            RequestParameters parameters = null);

    }
}
