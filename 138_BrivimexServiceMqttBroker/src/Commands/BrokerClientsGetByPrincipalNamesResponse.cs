using Newtonsoft.Json;
using System.Collections.Generic;
using Brivimex.Service.MqttBroker.Dto;

namespace Brivimex.Service.MqttBroker.Commands
{    
    /// <summary>
    /// Response with client connections matched by list of principal names
    /// </summary>
    [Name("broker_clients_get_by_principal_names")]
    public class BrokerClientsGetByPrincipalNamesResponse
        :EntityItems<MqttClientConnectionDto>
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public BrokerClientsGetByPrincipalNamesResponse()
        :base()
        {

        }
        /// <summary>
        /// Constructor instantiating <see cref="EntityItems.Items"/> as array with a single item.
        /// </summary>
        public BrokerClientsGetByPrincipalNamesResponse(MqttClientConnectionDto item)
            : base(item)
        {

        }

        /// <summary>
        /// Constructor instantiating <see cref="EntityItems.Items"/> from a collection of items.
        /// </summary>
        public BrokerClientsGetByPrincipalNamesResponse(IEnumerable<MqttClientConnectionDto> items)
            : base(items)
        {
            
        }
    }
}
