namespace dralaria.lib.driver.attribute;

/// <summary>
/// Describes a driver setting on the constant that holds its name: its type, its default value and
/// an extra hint (a range such as "1:4", or a format text). Without a type it heads a group.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class DriverSettingAttribute(Type? type = null, string? defaultValue = null) : Attribute
{
    public Type? Type { get; } = type;

    public string? DefaultValue { get; } = defaultValue;

    public string Extra { get; set; } = "";
}

/// <summary>
/// Category a driver setting is shown under.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class CategoryAttribute(DriverSettingCategory category) : Attribute
{
    public DriverSettingCategory Category { get; } = category;
}

public enum DriverSettingCategory
{
    AccessControlPersons,
    LinkedDevices
}
