/*
 * Defines nested notification settings. The outer type holds a list of settings under the JSON
 * name user_notify_settings, each setting holds a list of subscriptions, and each subscription
 * pairs an event category with its sending types. No property is required, so any list may be
 * null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Brivimex.Event;
using Brivimex.Service.Notifier;

namespace Brivimex.Segment.Service.Storage.Operator.Dto
{
    public class OperatorNotifySettingsDataDto
    {
        [JsonProperty(PropertyName = "user_notify_settings")]
        public List<OperatorNotifySetting> OperatorNotifySettings { get; set; }
    }

    public class OperatorNotifySetting
    {
        [JsonProperty(PropertyName = "subscriptions")]
        public List<OperatorNotifySubscription> Subscriptions { get; set; }
    }

    public class OperatorNotifySubscription
    {
        [JsonProperty(PropertyName = "senders")]
        public List<SendingType> Senders { get; set; }

        [JsonProperty(PropertyName = "category")]
        public EventCategoryType Category { get; set; }
    }
}
