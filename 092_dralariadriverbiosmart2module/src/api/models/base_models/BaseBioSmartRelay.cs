/*
 * Models one relay child of a device, identified by Index, which is stored as param_child_index
 * and selects the relay's localization key.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.api.models.base_models;
public abstract class BaseBioSmartRelay : BaseBioSmartObject
{
    /// <summary>
    /// Stays -1 until the SDK constructor or readPropertyFromSettings sets it.
    /// </summary>
    public int Index { get; set; } = -1;
    
    public BaseBioSmartRelay(BaseBioSmartSdkClient sdkClient, int index, uint? serialNumberOfParent) : base(sdkClient, serialNumberOfParent)
    {
        Index = index;
    }
    public BaseBioSmartRelay(IUnit unit) : base(unit)
    {
    }
    
    protected sealed override void readPropertyFromSettings(IUnit unit)
    {
        base.readPropertyFromSettings(unit);
        Index = unit.Settings.Get<int>("param_child_index");
    }

    public override Dictionary<string, object> ToIxrarenSettings()
    {
        Dictionary<string, object> settings = base.ToIxrarenSettings();
        settings["param_child_index"] = Index;
        return settings;
    }

    /// <summary>
    /// Only indexes 0 through 5 have a key; any other value, including the default -1, throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public override string LocalizationNameKey => Index switch
    {
        0 => "object_name_relay_0",
        1 => "object_name_relay_1",
        2 => "object_name_relay_2",
        3 => "object_name_relay_3",
        4 => "object_name_relay_4",
        5 => "object_name_relay_5",
        _ => throw new ArgumentOutOfRangeException($"Index of biosmart {Index} is out of range")
    };
}
