namespace dralaria.driver.bacnet.module.consts;

/// <summary>
/// Numeric values may be persisted under the bacnet_prop_sub_type key, so keep them fixed.
/// </summary>
public enum SubscriptionType
{
    /// <summary>
    /// None means the property is neither subscribed nor polled.
    /// </summary>
    None = 0,
    COV = 1,
    /// <summary>
    /// Fallback method if device does not support COV.
    /// </summary>
    ReadProp = 2
}
