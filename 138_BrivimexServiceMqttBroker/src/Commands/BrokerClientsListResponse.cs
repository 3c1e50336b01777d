using Newtonsoft.Json;
using System.Collections.Generic;
using Brivimex.Service.MqttBroker.Dto;

namespace Brivimex.Service.MqttBroker.Commands
{
    /// <summary>
    /// Response with all connected client connections
    /// </summary>
    [Name("broker_clients_list")]
    public class BrokerClientsListResponse
        :EntityItems<MqttClientConnectionDto>
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public BrokerClientsListResponse()
            :base()
        {

        }
        /// <summary>
        /// Constructor instantiating <see cref="EntityItems.Items"/> as array with a single item.
        /// </summary>
        public BrokerClientsListResponse(MqttClientConnectionDto item)
            : base(item)
        {

        }

        /// <summary>
        /// Constructor instantiating <see cref="EntityItems.Items"/> from a collection of items.
        /// </summary>
        public BrokerClientsListResponse(IEnumerable<MqttClientConnectionDto> items)
            :base(items)
        {
        }
    }
}
