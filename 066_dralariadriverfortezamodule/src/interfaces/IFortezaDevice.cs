namespace dralaria.driver.forteza.module.interfaces;

/// <summary>
/// Identity data for a device on the line; Address is what commands are sent to.
/// </summary>
public interface IFortezaDevice
{
	/// <summary>
	///     Адрес устройства.
	/// </summary>
	int Address { get; set; }

	/// <summary>
	///     Код устройства
	/// </summary>
	int ProductCode { get; set; }

	/// <summary>
	///     Тип изделия
	/// </summary>
	int ProductType { get; set; }

	/// <summary>
	///     Тип изделия (String)
	/// </summary>
	string ProductTypeName { get; set; }

	/// <summary>
	///     Серийный номер
	/// </summary>
	string Serial { get; set; }
}
