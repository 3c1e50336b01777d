using System;
using Newtonsoft.Json;

namespace Brivimex.Service.MqttBroker.Dto
{
    /// <summary>
    /// MQTT client connection statistics subscription DTO
    /// </summary>
    public class MqttClientConnectionStatisticsSubscriptionsDto        
        :IEquatable<MqttClientConnectionStatisticsSubscriptionsDto>
        ,ICloneable
    {
        /// <summary>
        /// Current subscription count
        /// </summary>
        [JsonProperty(PropertyName = "count")]
        public int Count { get; set; }
        
        /// <summary>
        /// Maximum number of subscriptions
        /// </summary>
        [JsonProperty(PropertyName = "maximum")]
        public int Maximum { get; set; }

        /// <summary>
        /// Total number of subscriptions requested
        /// </summary>
        [JsonProperty(PropertyName = "total")]
        public int Total { get; set; }
        
        /// <summary>
        /// Equality is field-wise over Count, Maximum and Total; all three must match.
        /// </summary>
        public bool Equals(MqttClientConnectionStatisticsSubscriptionsDto other)
        {
            // A null argument returns false instead of throwing.
            if (other.IsNull()) return false;
            if (ReferenceEquals(this, other)) return true;
        
            return 
                (
                    // comparison of Count [Int32]
                    Count == other.Count 
    
                    // comparison of Maximum [Int32]
                    && Maximum == other.Maximum 
    
                    // comparison of Total [Int32]
                    && Total == other.Total 
                );
        }

        /// <summary>
        /// Any object that is not this type, including null, is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is MqttClientConnectionStatisticsSubscriptionsDto other) && Equals(other);
        }

        /// <summary>
        /// The hash uses exactly the fields compared in Equals; add new fields to both.
        /// </summary>
        public override int GetHashCode() =>
             HashCodeStable.Builder
                
                // generation of hash code for Count: Int32
                .With(Count) 
    
                // generation of hash code for Maximum: Int32
                .With(Maximum) 
    
                // generation of hash code for Total: Int32
                .With(Total) 
            ;

        /// <summary>
        /// Only ints are copied, so the clone shares no state with the source.
        /// </summary>
        public MqttClientConnectionStatisticsSubscriptionsDto Clone() =>
            new MqttClientConnectionStatisticsSubscriptionsDto
            {
                
                Count = Count ,                
                Maximum = Maximum ,                
                Total = Total ,                
            };
        object ICloneable.Clone() => this.Clone();        
    }

	
}
