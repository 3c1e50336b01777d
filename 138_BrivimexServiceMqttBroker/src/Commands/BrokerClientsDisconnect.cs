using Newtonsoft.Json;
using System.Collections.Generic;
using Brivimex.Service.MqttBroker.Dto;

namespace Brivimex.Service.MqttBroker.Commands
{
    /// <summary>
    /// Arguments to disconnect client connections.
    /// </summary>
    [Name("broker_clients_disconnect")]
    public class BrokerClientsDisconnectArguments
        :EntityIDs<string>
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public BrokerClientsDisconnectArguments()
            :base()
        {
            
        }
        
        /// <summary>
        /// Constructor with a single client ID
        /// </summary>
        public BrokerClientsDisconnectArguments(string id)
            :base(id)
        {
        }

        /// <summary>
        /// Constructor with a collection of IDs
        /// </summary>
        public BrokerClientsDisconnectArguments(IEnumerable<string> ids)
            :base(ids)
        {

        }
    }
    
    /// <summary>
    /// Response with disconnected client connections
    /// </summary>
    [Name("broker_clients_disconnect")]
    public class BrokerClientsDisconnectResponse
        :EntityItems<MqttClientConnectionDto>
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public BrokerClientsDisconnectResponse()
        :base()
        {

        }
        /// <summary>
        /// Constructor instantiating <see cref="EntityItems.Items"/> as array with a single item.
        /// </summary>
        public BrokerClientsDisconnectResponse(MqttClientConnectionDto item)
            : base(item)
        {

        }

        /// <summary>
        /// Constructor instantiating <see cref="EntityItems.Items"/> from a collection of items.
        /// </summary>
        public BrokerClientsDisconnectResponse(IEnumerable<MqttClientConnectionDto> items)
            : base(items)
        {
            
        }
    }
}
