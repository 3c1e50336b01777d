/*
 * Adds the typed data settings, the payload transform and the validation switch, to the general
 * handler parameters. It supports copying and merging, where only the values that were set in the
 * other instance overwrite this one.
 */
using System;
using Brivimex.Bus.Mqtt;

namespace Brivimex.Service
{
    public class DeliveryHandlerParameters<TData>
        : DeliveryHandlerParameters
    {
        public DeliveryHandlerParameters() { }


        /// <summary>
        /// Copies only the base settings. DataTransform and WithValidation stay unset.
        /// </summary>
        public DeliveryHandlerParameters(DeliveryHandlerParameters other)
            : base(other) { }


        public DeliveryHandlerParameters(DeliveryHandlerParameters<TData> other)
            : base(other)
        {
            DataTransformValue = other.DataTransformValue;

            WithValidation = other.WithValidation;
        }


        internal OptionalValue<Func<MqttDelivery, TData>>   DataTransformValue { get; set; }
        public OptionalValue<Boolean> WithValidation { get; set; }


        /// <summary>
        /// The getter converts the stored optional to a function. When nothing is set, it converts
        /// the default optional instead.
        /// </summary>
        public Func<MqttDelivery, TData> DataTransform
        {
            get => DataTransformValue.HasValue ? DataTransformValue : default(OptionalValue<Func<MqttDelivery, TData>>);
            set => DataTransformValue = value;
        }


        /// <summary>
        /// Merges the base settings first, then the typed ones. Later merges win for any value they
        /// set.
        /// </summary>
        public void MergeWith(DeliveryHandlerParameters<TData> other)
        {
            base.MergeWith(other);
            if (other.DataTransformValue.HasValue)
                DataTransformValue = other.DataTransformValue;
            if (other.WithValidation.HasValue)
                WithValidation = other.WithValidation;
        }
    }
}
