using dralaria.boilerplate.data.model;
using System.Threading.Tasks;

namespace dralaria.driver.biosmart2.module.service.db_models;

/// <summary>
/// Interface for repository managing BioSmart persons and timezones in devices
/// </summary>
public interface IBioSmartRepository
{
	/// <summary>
	/// Adds a person to a BioSmart device
	/// </summary>
	/// <param name="person">Person to add</param>
	/// <param name="deviceSerial">Device serial number</param>
	/// <returns>Tuple indicating success and UserId</returns>
	public ValueTask<(bool success, uint userId)> AddPersonToDevice(Person person, uint deviceSerial);

	/// <summary>
	/// Adds a person to a BioSmart device
	/// </summary>
	/// <param name="person">Person to add</param>
	/// <param name="deviceSerial">Device serial number</param>
	/// <param name="personId">Person identifier</param>
	/// <param name="cardNumber">Card number</param>
	/// <returns>Tuple indicating success and UserId</returns>
	public ValueTask<(bool success, uint userId)> AddPersonToDevice(Person person, uint deviceSerial, uint personId, uint cardNumber);

	/// <summary>
	/// Removes a person from a BioSmart device
	/// </summary>
	/// <param name="person">Person to remove</param>
	/// <param name="deviceSerial">Device serial number</param>
	/// <returns>Tuple indicating success and UserId</returns>
	public ValueTask<(bool success, uint userId)> RemovePersonFromDevice(Person person, uint deviceSerial);

	/// <summary>
	/// Removes all persons from the device
	/// </summary>
	/// <param name="deviceSerial">Device serial number</param>
	/// <returns>Number of removed persons</returns>
	public ValueTask<int> RemoveAllPersonsFromDevice(uint deviceSerial);

	/// <summary>
	/// Retrieves PersonUid based on PersonId and device serial number
	/// </summary>
	/// <param name="deviceSerial">Device serial number</param>
	/// <param name="personId">PersonId</param>
	/// <returns>Tuple indicating success and PersonUid</returns>
	public ValueTask<(bool success, string personUid)> GetPersonUidByPersonId(uint deviceSerial, uint personId);

	/// <summary>
	/// Retrieves PersonUid based on CardNumber and device serial number
	/// </summary>
	/// <param name="deviceSerial">Device serial number</param>
	/// <param name="cardNumber">CardNumber</param>
	/// <returns>Tuple indicating success and PersonUid</returns>
	public ValueTask<(bool success, string personUid)> GetPersonUidByCardNumber(uint deviceSerial, uint cardNumber);

	/// <summary>
	/// Adds or updates a timezone for the device
	/// </summary>
	/// <param name="timezone">Timezone to add</param>
	/// <param name="deviceSerial">Device serial number</param>
	/// <returns>Tuple indicating success and TimezoneId</returns>
	public ValueTask<(bool success, uint timezoneId)> AddTimezoneToDevice(Timezone timezone, uint deviceSerial);
}
