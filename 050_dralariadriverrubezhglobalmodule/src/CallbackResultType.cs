using System.ComponentModel;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// Типы результата полинга
/// </summary>
public enum CallbackResultType
{
	/// <summary>
	/// Ничего не случилось
	/// </summary>
	[Description("None")]
	None,

	/// <summary>
	/// Новые события
	/// </summary>
	[Description("Новые события")]
	GetJournalItem,

	/// <summary>
	/// GetJournal
	/// </summary>
	[Description("GetJournal")]
	GetJournal,

	/// <summary>
	/// AutomationCallbackResult
	/// </summary>
	[Description("AutomationCallbackResult")]
	AutomationCallbackResult,

	/// <summary>
	/// Изменения состояний объектов
	/// </summary>
	[Description("Изменения состояний объектов")]
	AlarmStateChanged,

	/// <summary>
	/// Необходимо заново запросить конфигурацию оборудования
	/// </summary>
	[Description("Необходимо заново запросить конфигурацию оборудования")]
	ConfigurationChanged,

	/// <summary>
	/// ConfigFailureRetry
	/// </summary>
	[Description("ConfigFailureRetry")]
	ConfigFailureRetry,

	/// <summary>
	/// ServerChanged
	/// </summary>
	[Description("ServerChanged")]
	ServerChanged,

	/// <summary>
	/// IncidentEvent
	/// </summary>
	[Description("IncidentEvent")]
	IncidentEvent,

	/// <summary>
	/// LayoutVerification
	/// </summary>
	[Description("LayoutVerification")]
	LayoutVerification,

	/// <summary>
	/// Notification
	/// </summary>
	[Description("Notification")]
	Notification,

	/// <summary>
	/// MapChanged
	/// </summary>
	[Description("MapChanged")]
	MapChanged,

	/// <summary>
	/// IncidentOpenOrClose
	/// </summary>
	[Description("IncidentOpenOrClose")]
	IncidentOpenOrClose,

	/// <summary>
	/// LocationChanged
	/// </summary>
	[Description("LocationChanged")]
	LocationChanged,

	/// <summary>
	/// Необходимо перезапустить сервер
	/// </summary>
	[Description("Необходимо перезапустить сервер")]
	ServerRestart
}
