using Newtonsoft.Json;
using System.Collections.Generic;
using Brivimex.Service.MqttBroker.Dto;

namespace Brivimex.Service.MqttBroker.Commands
{
    /// <summary>
    /// Arguments to clear retained messages by header.
    /// </summary>
    /// <remarks>
    /// If the header matches, all matching retained messages are cleared.
    /// </remarks>
    [Name("broker_retained_messages_clear_by_header")]
    public class BrokerRetainedMessagesClearByHeaderArguments
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public BrokerRetainedMessagesClearByHeaderArguments()
        {
            
        }
        /// <summary>
        /// Constructor filling <see cref="BrokerRetainedMessagesClearByHeaderArguments.HeaderFilter"/>.
        /// </summary>
        public BrokerRetainedMessagesClearByHeaderArguments(MqttMessageHeaderFilter headerFilter)
        {
            // The filter is stored by reference, so later changes to the passed filter appear in
            // these arguments.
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
    /// Response with clear retained messages
    /// </summary>
    [Name("broker_retained_messages_clear_by_header")]
    public class BrokerRetainedMessagesClearByHeaderResponse
        :EntityItems<MqttApplicationMessageDto>
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public BrokerRetainedMessagesClearByHeaderResponse()
        :base()
        {

        }
        /// <summary>
        /// Constructor instantiating <see cref="EntityItems.Items"/> as array with a single item.
        /// </summary>
        public BrokerRetainedMessagesClearByHeaderResponse(MqttApplicationMessageDto item)
            : base(item)
        {

        }

        /// <summary>
        /// Constructor instantiating <see cref="EntityItems.Items"/> from a collection of items.
        /// </summary>
        public BrokerRetainedMessagesClearByHeaderResponse(IEnumerable<MqttApplicationMessageDto> items)
            : base(items)
        {
            
        }
    }    
    
}
