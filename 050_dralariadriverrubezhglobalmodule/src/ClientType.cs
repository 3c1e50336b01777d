using System.ComponentModel;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// Описатель типа клиента
/// </summary>
[Flags]
public enum ClientType
{
	/// <summary>
	/// -
	/// </summary>
	[Description("-")]
	None = 0,

	/// <summary>
	/// Администратор
	/// </summary>
	[Description("Администратор")]
	Administrator = 1,

	/// <summary>
	/// Оперативная задача
	/// </summary>
	[Description("Оперативная задача")]
	Monitor = 2,

	/// <summary>
	/// OPC Сервер
	/// </summary>
	[Description("OPC Сервер")]
	OPC = 4,

	/// <summary>
	/// Веб-сервер
	/// </summary>
	[Description("Веб-сервер")]
	Server = 8,

	/// <summary>
	/// Другой
	/// </summary>
	[Description("Другой")]
	Other = 16,

	/// <summary>
	/// Монитор сервера
	/// </summary>
	[Description("Монитор сервера")]
	ServiceMonitor = 32,
}
