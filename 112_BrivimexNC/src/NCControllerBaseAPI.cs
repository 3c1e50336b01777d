using Brivimex.API;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Device;
using Brivimex.NC.Resources;

namespace Brivimex.NC
{
	/// <summary>
	/// Base API для контроллеров NC
	/// </summary>
	public abstract class NCControllerBaseAPI : DeviceBaseAPI
	{
		/// <summary>
		/// API name for this controller family. It is a compile-time constant, so assemblies that
		/// use it hold a copy of the value.
		/// </summary>
		public const string Name = "nc";

		/// <summary>
		/// Protected, because only concrete NC controller APIs derive from this base.
		/// </summary>
		protected
		NCControllerBaseAPI
		() : base () { }

		/// <summary>
		/// Hides the inherited TitleEventAttribute so that [TitleEvent] inside this class resolves
		/// to this one, whose titles come from NCControllerEventTypeTitle. Each event constant's
		/// property name must match a resource key there, for example RelayOn looks up "RelayOn".
		/// </summary>
		public new class TitleEventAttribute : TitleLocalizedAttribute
		{
			public
			TitleEventAttribute
			() : base (typeof (NCControllerEventTypeTitle)) { }
		}

		/// <summary>
		/// Hides the base Events class. Each constant's string value is the event name on the wire,
		/// so renaming a value breaks stored or exchanged events, while renaming the C# member
		/// changes only the title lookup.
		/// </summary>
		[ApiEvents]
		public abstract new class Events : DeviceBaseAPI.Events
		{
			/// <summary>
			/// Системная ошибка
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string FatalError = "fatal_error";

			/// <summary>
			/// Питание отключено
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string PoweredOff = "powered_off";

			/// <summary>
			/// Питание подключено
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string PoweredOn = "powered_on";

			/// <summary>
			/// Проблемы с питанием
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string PowerFailure = "power_failure";

			/// <summary>
			/// Проблемы с питанием минувшие
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string PowerRestored = "power_restored";

			/// <summary>
			/// Программный рестарт
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string SoftReset = "soft_reset";

			/// <summary>
			/// Аппаратный рестарт
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string HardReset = "hard_reset";

			/// <summary>
			/// Устройство подключено к ПО
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string Connected = "connected";

			/// <summary>
			/// Устройство отключено от ПО
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string Disconnected = "disconnected";

			/// <summary>
			/// Батарея разряжена
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string BatteryLow = "battery_low";

			/// <summary>
			/// Батарея в норме
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string BatteryRestored = "battery_restored";

			/// <summary>
			/// Батарея часов реального времени разряжена
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string RtcBatteryLow = "rtc_battery_low";

			/// <summary>
			/// Сработал тампер
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Alarm)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string TamperActivated = "tamper_activated";

			/// <summary>
			/// Тампер восстановлен
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string TamperRestored = "tamper_restored";

			/// <summary>
			/// Выключена тревога по тамперу
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string TamperSoundOff = "tamper_sound_off";

			/// <summary>
			/// Отмена охранной сигнализации
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Guard)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string GuardSensorRestored = "guard_sensor_restored";

			/// <summary>
			/// Разрыв охранной плюс
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Guard)]
			[EventCategory (EventCategoryType.Alarm)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string GuardSensorRupture = "guard_sensor_rupture";

			/// <summary>
			/// Замыкание охранной цепи
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Guard)]
			[EventCategory (EventCategoryType.Alarm)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string GuardSensorShorted = "guard_sensor_shorted";

			/// <summary>
			/// В порт приемника <#IDC#> было передано тревожное сообщение №<#EventCloseType#> от СОТ <#ControllerNumber#> типа …. 
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string IdentifierCodeReceived = "identifier_code_received";

			/// <summary>
			/// Реле включено в связи с событием, которое указано в поле "причины"
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string RelayOn = "relay_on";

			/// <summary>
			/// Реле отключено в связи с событием, которое указано в поле "причины"
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string RelayOff = "relay_off";

			/// <summary>
			/// Считыватель, который указан в поле "причины", стал недоступен контроллеру
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Alarm)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string ReaderBreaking = "reader_breaking";

			/// <summary>
			/// Связь с считывателем, который указан в поле "причины", восстановлена
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string ReaderRestored = "reader_restored";

			/// <summary>
			/// В КСКД заполнена вся память. 
			/// При добавлении карты в СКД, которая не вписывается в свободную память контроллера возникает такое событие
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string CardDbFull = "card_db_full";

			/// <summary>
			/// В КСКД полностью заполнена память под расписания
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string ScheduleDbFull = "schedule_db_full";

			/// <summary>
			/// Быстрая замена ключей завершена
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string FastLoadFinished = "fast_load_finished";

			/// <summary>
			/// Идет быстрая запись ключей
			/// </summary>
			[ApiReturn (typeof (NCControllerEvent))]
			[TitleEvent]
			[EventCategory (EventCategoryType.Diagnostics)]
			[EventCategory (EventCategoryType.Hardware)]
			[EventIsVerbalized]
			public const string FastLoadStarted = "fast_load_started";
		}
	}
}
