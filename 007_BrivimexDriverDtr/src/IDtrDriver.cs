/*
 * Describes one DTR model by signature, PID, localized titles and configuration schema, and acts
 * as a factory: a DtrSignature yields a model, which yields an IDtr and its logical device
 * composition.
 */
using Brivimex.Protocol.Dtr;
using Newtonsoft.Json.Linq;
using Brivimex.LogicalDevice.Dto;
using System;
using System.Collections.Generic;

namespace Brivimex.Driver.Dtr;

public interface IDtrDriver
{
	DeviceSignature Model { get; }
	UInt16 PID { get; }

	LocalizedString VendorTitle { get; }
	LocalizedString ModelTitle { get; }
	LocalizedString ModelDescription { get; }

	ILocalizedValue<JObject> ConfigurationSchema { get; }

	List<LogicalDeviceSnapshotDto> LogicalDeviceCompositionGet(Models.DtrModel model);
	Models.DtrModel CreateModel(DtrSignature signature);
	IDtr CreateDtr(Models.DtrModel model);
}
