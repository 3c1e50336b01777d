/*
 * Flattens a deserialized event envelope into one NotificationEvent. The producer and subscription
 * addresses, topic text and UTC time come from fixed paths in the envelope, and every other field
 * is looked up by key among the message's data and source items. The per-sensor converters then
 * read from this flat record.
 */
using dralaria.driver.integral.module.utils;
using AutoMapper;

namespace dralaria.driver.integral.module.map;

internal class EventEnvelopeConverter : ITypeConverter<EventEnvelope, NotificationEvent>
{
    /// <summary>
    /// Ignores the destination argument and always builds a new NotificationEvent. Every level from
    /// Body down to the item lists is dereferenced directly, so each must be present, but either
    /// item list may be null.
    /// </summary>
    public NotificationEvent Convert(
        EventEnvelope source, 
        NotificationEvent destination,
        ResolutionContext context)
    {
        var dataItems = source.Body.Notify.NotificationMessage.Message.message.Data.SimpleItems;
        var sourceItems = source.Body.Notify.NotificationMessage.Message.message.Source.SimpleItems;
        
        return new NotificationEvent
        {
            ProducerAddress = source.Body.Notify.NotificationMessage.ProducerReference.Address,
            SubscriptionAddress = source.Body.Notify.NotificationMessage.SubscriptionReference.Address,
            
            Topic = source.Body.Notify.NotificationMessage.Topic.Text,
            ID = GetValue("id"),
            Account = GetValue("account"),
            Comment = GetValue("comment"),
            
            IP = GetValue("ip"),
            Model = GetValue("model"),
            Serial = GetValue("serial"),
            Category = GetValue("category"),
            
            AlarmType = GetValue("alarmtype"),
            
            Name = GetValue("name"),
            Picture = GetValue("picture"),
            Measures = GetValue("mesures"),
            Place = GetValue("place"),
            Time = source.Body.Notify.NotificationMessage.Message.message.UtcTime,
            Zone = GetValue("zone"),

            Concentration = GetValue("concentration"),
            ConcentrationLimit = GetValue("concentrationlimit"),
            GasType = GetValue("gastype"),
            
            Result = GetValue("result"),
            
            ExplosiveType = GetValue("explosivetype"),
            
            Location = GetValue("location"),
            
            Priority = GetValueInt("priority"),
            
            Online = GetValue("online")
        };

        // Keys are compared with the lower-cased item name, so they must be passed in lower case.
        // A data item wins over a source item, the first match wins among duplicates, and a key
        // absent from both gives an empty string, never null.
        string GetValue(string key)
        {
            var dataItem = dataItems?.FirstOrDefault(i => i.Name.ToLower() == key);
            var sourceItem = sourceItems?.FirstOrDefault(i => i.Name.ToLower() == key); 
            
            if (dataItem == null)
            {
                if (sourceItem == null)
                    return string.Empty;
                return sourceItem.Value;
            }
            
            return dataItem.Value;
        }
        
        // Same lookup as GetValue, but a missing or empty value gives null, and a data item with
        // an empty value hides the source item: data priority empty and source priority 3 gives
        // null. A non-numeric value makes int.Parse throw.
        int? GetValueInt(string key)
        {
            var dataItem = dataItems?.FirstOrDefault(i => i.Name.ToLower() == key);
            var sourceItem =  sourceItems?.FirstOrDefault(i => i.Name.ToLower() == key);
            
            if (dataItem == null)
            {
                if (string.IsNullOrEmpty(sourceItem?.Value))
                    return null;
                return int.Parse(sourceItem.Value);
            }

            if (string.IsNullOrEmpty(dataItem?.Value))
                return null;
            return int.Parse(dataItem.Value);
        }
        
    }
}
