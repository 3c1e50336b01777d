using System;
using Brivimex.Bus.Mqtt;
using System.Linq;

namespace Brivimex.Service;

public static class DeliveryDataTransform
{
    public static TData FromPayload<TData>(MqttDelivery delivery) => delivery.GetPayload<TData>();

    public static TData FromPayloadOptional<TData>(MqttDelivery delivery) => delivery.GetPayloadOptional<TData>();

    /// <summary>
    /// When the optional payload yields null, a freshly constructed TData is returned instead.
    /// </summary>
    public static TData FromPayloadOptionalOrNew<TData>(MqttDelivery delivery) where TData: new() => FromPayloadOptional<TData>(delivery) ?? new TData();

    public static TEnum FromName<TEnum>(MqttDelivery delivery) where TEnum : System.Enum => delivery.Header.Name.ToEnum<TEnum>();

    /// <summary>
    /// A null, empty or whitespace header name yields the enum's default value instead of being
    /// parsed.
    /// </summary>
    public static TEnum FromNameOptional<TEnum>(MqttDelivery delivery) where TEnum : System.Enum => delivery.Header.Name.IsNotNullOrWhitespace() ? delivery.Header.Name.ToEnum<TEnum>() : default;

    public static TItem FirstItemOrDefault<TPayload, TItem>(MqttDelivery delivery)  where TPayload: EntityItems<TItem>
    {
        var items = ((EntityItems<TItem>)FromPayload<TPayload>(delivery)).Items;
        // Both a null Items list and an empty one give default(TItem).
        return items != null ? items.FirstOrDefault() : default;
    }
}
