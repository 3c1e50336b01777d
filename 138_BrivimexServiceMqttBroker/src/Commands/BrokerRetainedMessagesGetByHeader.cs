using Newtonsoft.Json;
using System.Collections.Generic;
using Brivimex.Service.MqttBroker.Dto;

namespace Brivimex.Service.MqttBroker.Commands
{
    /// <summary>
    /// Arguments to retrieve retained messages by header filter
    /// </summary>
    [Name("broker_retained_messages_get_by_header")]
    public class BrokerRetainedMessagesGetByHeaderArguments
    {
        
        /// <summary>
        /// Empty constructor
        /// </summary>
        public BrokerRetainedMessagesGetByHeaderArguments()
        {
            
        }
        /// <summary>
        /// Constructor filling <see cref="BrokerRetainedMessagesGetByHeaderArguments.HeaderFilter"/> header filter
        /// </summary>
        public BrokerRetainedMessagesGetByHeaderArguments(MqttMessageHeaderFilter headerFilter)
        {
            // The caller's filter instance is kept as given, without a copy, so later changes to
            // it show here.
            this.HeaderFilter = headerFilter;
        }
        
        /// <summary>
        /// Retained message header filter
        /// </summary>
        /// see <see cref="MqttMessageHeaderFilter"/> for more details.
        [JsonProperty(PropertyName = "header_filter")]
        [JsonRequired]
        public MqttMessageHeaderFilter HeaderFilter { get; set; }
    }

    /// <summary>
    /// Response with retained messages matched by header filter
    /// </summary>
    [Name("broker_retained_messages_get_by_header")]
    public class BrokerRetainedMessagesGetByHeaderResponse
        :EntityItems<MqttApplicationMessageDto>
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public BrokerRetainedMessagesGetByHeaderResponse()
        :base()
        {

        }
        /// <summary>
        /// Constructor instantiating <see cref="EntityItems.Items"/> as array with a single item.
        /// </summary>
        public BrokerRetainedMessagesGetByHeaderResponse(MqttApplicationMessageDto item)
            : base(item)
        {

        }

        /// <summary>
        /// Constructor instantiating <see cref="EntityItems.Items"/> from a collection of items.
        /// </summary>
        public BrokerRetainedMessagesGetByHeaderResponse(IEnumerable<MqttApplicationMessageDto> items)
            : base(items)
        {
            
        }
    }    
    
}
