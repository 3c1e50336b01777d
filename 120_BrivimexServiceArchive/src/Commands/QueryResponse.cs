/*
 * Result of the query command: a page of MqttDelivery items from EntityPageItems.
 */
using Brivimex.Bus.Mqtt;

namespace Brivimex.Service.Archive.Commands
{
    [Name("query")]
    public class QueryResponse : EntityPageItems<MqttDelivery>
    {

    }
}
