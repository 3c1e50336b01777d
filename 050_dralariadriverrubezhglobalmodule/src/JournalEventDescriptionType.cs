using System.ComponentModel;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// Описатель типа JournalEventDescriptionType
/// </summary>
public enum JournalEventDescriptionType
{
    /// <summary>
    /// Description
    /// </summary>
    [Description("Не описан")]
    X3_0,

    /// <summary>
    /// Description
    /// </summary>
    [Description("Не описан")]
    X3_1,

    /// <summary>
    /// Description
    /// </summary>
    [Description("Не описан")]
    X3_2,

    /// <summary>
    /// Description
    /// </summary>
    [Description("Не описан")]
    X3_3,

    /// <summary>
    /// Description
    /// </summary>
    [Description("Не описан")]
    X3_4,

    /// <summary>
    /// Description
    /// </summary>
    [Description("Не описан")]
    X3_5,

    /// <summary>
    /// Description
    /// </summary>
    [Description("Не описан")]
    X3_6,

    /// <summary>
    /// Description
    /// </summary>
    [Description("Не описан")]
    X3_7,

    /// <summary>
    /// Description
    /// </summary>
    [Description("Не описан")]
    X3_8,

    /// <summary>
    /// Description
    /// </summary>
    [Description("Не описан")]
    X3_9,

    /// <summary>
    /// Description
    /// </summary>
    [Description("Не описан")]
    X3_10
}
