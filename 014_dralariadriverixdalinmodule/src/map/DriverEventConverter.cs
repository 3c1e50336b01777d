/*
 * Turns a device event from the API into a DriverEvent, building an event ID from its codes and
 * copying time, addresses, serial, card number and photo. A separate Equals helper checks a card
 * string against Wiegand and smart-card identifiers.
 */
using dralaria.driver.ixdalin.module.api.responses.events;
using dralaria.driver.ixdalin.module.devices;
using AutoMapper;

namespace dralaria.driver.ixdalin.module.map
{
	public class DriverEventConverter : ITypeConverter<DeviceEvent, DriverEvent>
	{

		public DriverEvent Convert(DeviceEvent source, DriverEvent destination, ResolutionContext context)
		{
			var driverEvent = new DriverEvent();
			var abnormalTemperature = string.Empty;
			if (source.AbnormalTemperature)
				abnormalTemperature = "1";

			// The parts are joined with no separator, e.g. parts 1, 2 and 3 with abnormal
			// temperature give EVENT_1231, and give EVENT_123 without it.
			var driverEventId = $"EVENT_{source.DeviceType}{source.EventType}{source.EventResult}{abnormalTemperature}";

			driverEvent.DriverEventID = driverEventId;
			// Keeps the same ticks and only labels the time as UTC, with no time-zone conversion.
			driverEvent.EventDateTime = new(source.DeviceDateTime.Ticks, DateTimeKind.Utc);
			driverEvent.ParentIP = source.ParentIP;
			driverEvent.IPAddress = source.IPAddress;
			driverEvent.DeviceSerial = source.DeviceSN;
			driverEvent.CardNumber = source.EncodeNumber;
			driverEvent.Photo = source.ImageData;

			// Only an admitted result sets AccessIn. Every other result leaves the default.
			if (source.EventResult == (int)dralaria.driver.ixdalin.module.api.enums.EventResult.Addmitted)
				driverEvent.AccessIn = true;

			return driverEvent;
		}
		public bool Equals(IReadOnlyCollection<boilerplate.data.model.IIdentifier> identifiers, string card)
		{
			foreach (var item in identifiers)
			{
				if (item is boilerplate.data.model.Identifier<boilerplate.data.model.Wiegand> wieganId)
				{
					var wiegand = wieganId.Id;
					// Facility sits above bit 16, e.g. facility 5 and card 100 give 327780,
					// compared as a decimal string.
					if (card == ((wiegand.Facility << 16) | wiegand.Card).ToString())
					{
						return true;
					}
				}

				if (item is boilerplate.data.model.Identifier<boilerplate.data.model.SmartCard> scId)
				{
					var smartC = scId.Id;
					if (card == smartC.Card)
					{
						return true;
					}
				}
			}

			return false;
		}
	}
}
