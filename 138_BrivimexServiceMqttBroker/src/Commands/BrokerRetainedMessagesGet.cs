using Newtonsoft.Json;
using System.Collections.Generic;
using Brivimex.Service.MqttBroker.Dto;

namespace Brivimex.Service.MqttBroker.Commands
{
    /// <summary>
    /// Arguments to retrieve a collection of retained messages
    /// </summary>
    [Name("broker_retained_messages_get")]
    public class BrokerRetainedMessagesGetArguments
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public BrokerRetainedMessagesGetArguments()
        {
            
        }
        
        /// <summary>
        /// Constructor including a single topic filter
        /// </summary>
        public BrokerRetainedMessagesGetArguments(string topicFilter)
        {
            // A null topicFilter becomes a set holding one null entry, not an empty set.
            this.TopicFilters = new HashSet< string >() { topicFilter };
        }

        /// <summary>
        /// Constructor including a collection of topic filters
        /// </summary>
        public BrokerRetainedMessagesGetArguments(IEnumerable< string > topicFilters)
        {
            // Duplicates are removed by the set; passing a null collection throws
            // ArgumentNullException.
            this.TopicFilters = new HashSet<string>(topicFilters);
        }
        
        /// <summary>
        /// Collection of topic filters
        /// </summary>
        [JsonProperty(PropertyName = "topic_filters")]
        [JsonRequired]
        public HashSet< string > TopicFilters { get; set; }
    }
    
    
    /// <summary>
    /// Response with all retained messages
    /// </summary>
    [Name("broker_retained_messages_get")]
    public class BrokerRetainedMessagesGetResponse
        :EntityItems<MqttApplicationMessageDto>
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public BrokerRetainedMessagesGetResponse()
        :base()
        {

        }
        /// <summary>
        /// Constructor instantiating <see cref="EntityItems.Items"/> as array with a single item.
        /// </summary>
        public BrokerRetainedMessagesGetResponse(MqttApplicationMessageDto item)
            : base(item)
        {

        }

        /// <summary>
        /// Constructor instantiating <see cref="EntityItems.Items"/> from a collection of items.
        /// </summary>
        public BrokerRetainedMessagesGetResponse(IEnumerable<MqttApplicationMessageDto> items)
            : base(items)
        {
            
        }
    }    
}
