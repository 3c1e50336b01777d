using System.ComponentModel;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// Описатель типа JournalSubsystemType
/// </summary>
public enum JournalSubsystemType
{
	/// <summary>
	/// Система
	/// </summary>
	[Description("Система")]
	System,

	/// <summary>
	/// ГК
	/// </summary>
	[Description("ГК")]
	GK,

	/// <summary>
	/// СКД
	/// </summary>
	[Description("СКД")]
	SKD
}
