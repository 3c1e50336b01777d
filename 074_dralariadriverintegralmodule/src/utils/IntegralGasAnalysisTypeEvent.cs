using System.ComponentModel;
using System.Runtime.Serialization;

namespace dralaria.driver.integral.module.utils;

/// <summary>
/// Типы событий системы газового анализа
/// </summary>
public enum IntegralGasAnalysisTypeEvent
{
    /// <summary>
    /// Превышение концентрации.
    /// </summary>
    [EnumMember(Value = "EVENTCONCENTRATIONEXCEEDED")]
    [Description("Event.ConcentrationExceeded")] 
    ConcentrationExceeded,
    
}
