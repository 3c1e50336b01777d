/*
 * Builds invocation filters that accept a delivery only when its header name matches.
 */
using System;
using Brivimex.Bus.Mqtt;

namespace Brivimex.Service
{
    public static class DeliveryInvocationFilter
    {
        public static Func<MqttDelivery,Boolean> ByName(String name)
            => delivery => delivery.Header.Name == name;


        /// <summary>
        /// The enum value is turned into its serialization string on each call of the filter, and
        /// compared by exact string equality.
        /// </summary>
        public static Func<MqttDelivery,Boolean> ByName<TEnum>(TEnum value)
            where TEnum: Enum
            => delivery => delivery.Header.Name == value.ToSerializationString();
    }
}
