using System;
using Newtonsoft.Json;

namespace Brivimex.Service.MqttBroker.Dto
{
    /// <summary>
    /// MQTT client connection statistics DTO
    /// </summary>
    [Name("client_statistics")]
    public class MqttClientConnectionStatisticsDto        
        :IEquatable<MqttClientConnectionStatisticsDto>
        ,ICloneable
    {
        /// <summary>
        /// Subscriptions statistics
        /// </summary>
        [JsonProperty(PropertyName = "subscriptions")]
        public MqttClientConnectionStatisticsSubscriptionsDto Subscriptions { get; set; }
        
        /// <summary>
        /// Package sent statistics
        /// </summary>
        [JsonProperty(PropertyName = "sent")]
        public MqttClientConnectionStatisticsDirectionDto Sent { get; set; }

        /// <summary>
        /// Package received statistics
        /// </summary>
        [JsonProperty(PropertyName = "received")]
        public MqttClientConnectionStatisticsDirectionDto Received { get; set; }
        
        /// <summary>
        /// Two instances are equal when all three sections are equal; Equals(object, object) treats
        /// two null sections as equal and one null section as unequal.
        /// </summary>
        public bool Equals(MqttClientConnectionStatisticsDto other)
        {
            // A null argument returns false instead of throwing, which keeps Equals symmetric with
            // the object overload.
            if (other.IsNull()) return false;
            // Reference equality short-circuits the comparison of the three sections when both
            // sides are the same instance.
            if (ReferenceEquals(this, other)) return true;
        
            return 
                (
                    // comparison of Subscriptions [MqttClientConnectionStatisticsSubscriptionsDto]
                    Equals(Subscriptions, other.Subscriptions) 
    
                    // comparison of Sent [MqttClientConnectionStatisticsDirectionDto]
                    && Equals(Sent, other.Sent) 
    
                    // comparison of Received [MqttClientConnectionStatisticsDirectionDto]
                    && Equals(Received, other.Received) 
            );
        }

        public override bool Equals(object obj)
        {
            return (obj is MqttClientConnectionStatisticsDto other) && Equals(other);
        }

        /// <summary>
        /// The hash uses the same three sections as Equals, so equal instances hash alike; keep
        /// both lists in step when adding a property.
        /// </summary>
        public override int GetHashCode() =>
             HashCodeStable.Builder
                
                // generation of hash code for Subscriptions: MqttClientConnectionStatisticsSubscriptionsDto
                .With(Subscriptions) 
    
                // generation of hash code for Sent: MqttClientConnectionStatisticsDirectionDto
                .With(Sent) 
    
                // generation of hash code for Received: MqttClientConnectionStatisticsDirectionDto
                .With(Received) 
            ;

        /// <summary>
        /// Deep copy: each non-null section gets its own clone, so changing the copy never alters
        /// this instance, and null sections stay null.
        /// </summary>
        public MqttClientConnectionStatisticsDto Clone() =>
            new MqttClientConnectionStatisticsDto
            {
                
                Subscriptions = Subscriptions?.Clone(),                
                Sent = Sent?.Clone(),                
                Received = Received?.Clone(),                
            };
        /// <summary>
        /// The explicit ICloneable implementation forwards to the typed Clone so both paths return
        /// the same deep copy.
        /// </summary>
        object ICloneable.Clone() => this.Clone();        
    }

	
}
