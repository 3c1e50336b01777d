using System;
using Newtonsoft.Json;

namespace Brivimex.Service.MqttBroker.Dto
{
    /// <summary>
    /// MQTT client connection statistics messages DTO
    /// </summary>
    public class MqttClientConnectionStatisticsMessagesDto        
        :IEquatable<MqttClientConnectionStatisticsMessagesDto>
        ,ICloneable
    {
        /// <summary>
        /// Total number of messages sent / received
        /// </summary>
        [JsonProperty(PropertyName = "total")]
        public int Total { get; set; }
        
        /// <summary>
        /// Average bytes size of sent / receive messages
        /// </summary>
        [JsonProperty(PropertyName = "bytes_average")]
        public double BytesAverage { get; set; }

        /// <summary>
        /// Maximum bytes size of sent / receive messages
        /// </summary>
        [JsonProperty(PropertyName = "bytes_maximum")]
        public double BytesMaximum { get; set; }

        /// <summary>
        /// Average number of messages / second
        /// </summary>
        [JsonProperty(PropertyName = "average_per_second")]
        public double AveragePerSecond { get; set; }
        
        /// <summary>
        /// The doubles are compared with ==, so two values must match exactly; NaN never equals
        /// NaN, which makes an instance holding NaN unequal even to a copy of itself (apart from
        /// the reference check).
        /// </summary>
        public bool Equals(MqttClientConnectionStatisticsMessagesDto other)
        {
            // A null argument returns false rather than throwing.
            if (other.IsNull()) return false;
            if (ReferenceEquals(this, other)) return true;
        
            // All four fields must match; a change to any single statistic makes the instances
            // unequal.
            return 
                (
                    // comparison of Total [Int32]
                    Total == other.Total 
    
                    // comparison of BytesAverage [Double]
                    && BytesAverage == other.BytesAverage 
    
                    // comparison of BytesMaximum [Double]
                    && BytesMaximum == other.BytesMaximum 
    
                    // comparison of AveragePerSecond [Double]
                    && AveragePerSecond == other.AveragePerSecond 
                );
        }

        public override bool Equals(object obj)
        {
            return (obj is MqttClientConnectionStatisticsMessagesDto other) && Equals(other);
        }

        /// <summary>
        /// The hash covers the same four fields that Equals compares, so equal instances produce
        /// equal hashes.
        /// </summary>
        public override int GetHashCode() =>
             HashCodeStable.Builder
                
                // generation of hash code for Total: Int32
                .With(Total) 
    
                // generation of hash code for BytesAverage: Double
                .With(BytesAverage) 
    
                // generation of hash code for BytesMaximum: Double
                .With(BytesMaximum) 
    
                // generation of hash code for AveragePerSecond: Double
                .With(AveragePerSecond) 
            ;

        /// <summary>
        /// All fields are value types, so a member-wise copy is already a complete, independent
        /// copy.
        /// </summary>
        public MqttClientConnectionStatisticsMessagesDto Clone() =>
            new MqttClientConnectionStatisticsMessagesDto
            {
                
                Total = Total ,                
                BytesAverage = BytesAverage ,                
                BytesMaximum = BytesMaximum ,                
                AveragePerSecond = AveragePerSecond ,                
            };
        /// <summary>
        /// Forwards to the typed Clone so the ICloneable caller gets the same copy.
        /// </summary>
        object ICloneable.Clone() => this.Clone();        
    }

	
}
