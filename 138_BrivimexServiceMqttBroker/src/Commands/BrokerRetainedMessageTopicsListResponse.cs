using Newtonsoft.Json;
using System.Collections.Generic;
using Brivimex.Service.MqttBroker.Dto;

namespace Brivimex.Service.MqttBroker.Commands
{
    /// <summary>
    /// Response with a collection of retained message topics
    /// </summary>
    [Name("broker_retained_message_topics_list")]
    public class BrokerRetainedMessageTopicsListResponse        
    {

        /// <summary>
        /// Empty constructor
        /// </summary>
        public BrokerRetainedMessageTopicsListResponse()
        {
            
        }

        /// <summary>
        /// Constructor with a single topic
        /// </summary>
        public BrokerRetainedMessageTopicsListResponse(string topic)
            :base()
        {
            // The single topic is wrapped in a one-item list; a null topic becomes a null entry.
            this.Topics = new List<string>() { topic };
        }
        
        /// <summary>
        /// Constructor with a collection of topics
        /// </summary>
        public BrokerRetainedMessageTopicsListResponse(IEnumerable<string> topics)
            :base()
        {
            // The topics are copied into a new list, keeping order and duplicates; null input
            // throws ArgumentNullException.
            this.Topics = new List<string>(topics);
        }
        
        /// <summary>
        /// Collection of topics
        /// </summary>
        [JsonProperty(PropertyName = "topics")]
        [JsonRequired]
        public List<string> Topics { get; set; }
    }
}
