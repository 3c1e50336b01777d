/*
 * Adds a zero-based Index to a BioSmart object. The index picks the localization key, takes part
 * in equality and hashing, and is saved to and read back from the "param_child_index" setting.
 */
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.biosmart2.module.api.models.base_models;

public abstract class BaseBioSmartInput : BaseBioSmartObject
{
    /// <summary>
    /// Only indexes 0 to 5 have a key. Any other value, including the default -1 of an index never
    /// set, throws when the key is read.
    /// </summary>
    public override string LocalizationNameKey => Index switch
    {
        0 => "object_name_input_1",
        1 => "object_name_input_2",
        2 => "object_name_input_3",
        3 => "object_name_input_4",
        4 => "object_name_input_5",
        5 => "object_name_input_6",
        _ => throw new ArgumentOutOfRangeException($"Index of biosmart {Index} is out of range")
    };

    /// <summary>
    /// Sealed, so subclasses cannot bypass this step; the base settings are read first, then Index.
    /// </summary>
    protected sealed override void readPropertyFromSettings(IUnit unit)
    {
        base.readPropertyFromSettings(unit);
        Index = unit.Settings.Get<int>("param_child_index");
    }

    public int Index { get; set; } = -1;

    public BaseBioSmartInput(BaseBioSmartSdkClient sdkClient, int index, uint? serialNumberOfParent) : base(sdkClient,
        serialNumberOfParent)
    {
        Index = index;
    }

    public BaseBioSmartInput(IUnit unit) : base(unit)
    {
    }

    public override Dictionary<string, object> ToIxrarenSettings()
    {
        var dict = base.ToIxrarenSettings();
        dict["param_child_index"] = Index;
        return dict;
    }

    /// <summary>
    /// Inputs with the same serial number, type and index hash alike, in line with the Index check
    /// that Equals adds to base equality.
    /// </summary>
    public override int GetHashCode()
    {
        return HashCode.Combine(SerialNumber, InternalType, Index);
    }

    public override bool Equals(object? obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (obj is not BaseBioSmartInput other)
        {
            return false;
        }

        return base.Equals(other) && other.Index == Index;
    }
}
