using dralaria.driver.integral.module.utils;
using AutoMapper;

namespace dralaria.driver.integral.module.map;

internal class EventEnvelopeConverter : ITypeConverter<EventEnvelope, NotificationEvent>
{
    public NotificationEvent Convert(
        EventEnvelope source, 
        NotificationEvent destination,
        ResolutionContext context)
    {
        var message = source.Body.Notify.NotificationMessage.Message.message.Data.SimpleItems;
        var skind = source.Body.Notify.NotificationMessage.Message.message.Source.SimpleItems;
        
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

        string GetValue(string key)
        {
            var node1 = message?.FirstOrDefault(i => i.Name.ToLower() == key);
            var node2 = skind?.FirstOrDefault(i => i.Name.ToLower() == key); 
            
            if (node1 == null)
            {
                if (node2 == null)
                    return string.Empty;
                return node2.Value;
            }
            
            return node1.Value;
        }
        
        int? GetValueInt(string key)
        {
            var node1 = message?.FirstOrDefault(i => i.Name.ToLower() == key);
            var node2 =  skind?.FirstOrDefault(i => i.Name.ToLower() == key);
            
            if (node1 == null)
            {
                if (string.IsNullOrEmpty(node2?.Value))
                    return null;
                return int.Parse(node2.Value);
            }

            if (string.IsNullOrEmpty(node1?.Value))
                return null;
            return int.Parse(node1.Value);
        }
        
    }
}
