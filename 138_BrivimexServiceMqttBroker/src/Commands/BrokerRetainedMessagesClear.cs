using Newtonsoft.Json;
using System.Collections.Generic;
using Brivimex.Service.MqttBroker.Dto;

namespace Brivimex.Service.MqttBroker.Commands
{
    /// <summary>
    /// Arguments to clear retained messages
    /// </summary>
    [Name("broker_retained_messages_clear")]
    public class BrokerRetainedMessagesClearArguments
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public BrokerRetainedMessagesClearArguments()
        {
            
        }
        
        /// <summary>
        /// Constructor with a single topic filter
        /// </summary>
        public BrokerRetainedMessagesClearArguments(string topicFilter)
        {
            // A null topicFilter is stored as a single null element rather than producing an empty
            // set.
            this.TopicFilters = new HashSet< string >() { topicFilter };
        }

        /// <summary>
        /// Constructor with a collection of topic filters
        /// </summary>
        public BrokerRetainedMessagesClearArguments(IEnumerable< string > topicFilters)
        {
            // Duplicate filters collapse into one entry; a null collection throws
            // ArgumentNullException from the HashSet constructor.
            this.TopicFilters = new HashSet<string>(topicFilters);
        }
        
        /// <summary>
        /// Collection of topics to clear
        /// </summary>
        [JsonProperty(PropertyName = "topic_filters")]
        [JsonRequired]
        public HashSet< string > TopicFilters { get; set; }
    }
    
    
    /// <summary>
    /// Response with cleared retained messages
    /// </summary>
    [Name("broker_retained_messages_clear")]
    public class BrokerRetainedMessagesClearResponse
        :EntityItems<MqttApplicationMessageDto>
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public BrokerRetainedMessagesClearResponse()
        :base()
        {

        }
        
        /// <summary>
        /// Constructor instantiating <see cref="EntityItems.Items"/> as array with a single item.
        /// </summary>
        public BrokerRetainedMessagesClearResponse(MqttApplicationMessageDto item)
            : base(item)
        {

        }

        /// <summary>
        /// Constructor instantiating <see cref="EntityItems.Items"/> from a collection of items.
        /// </summary>
        public BrokerRetainedMessagesClearResponse(IEnumerable<MqttApplicationMessageDto> items)
            : base(items)
        {
            
        }
    }    
}
