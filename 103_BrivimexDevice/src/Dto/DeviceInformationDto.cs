/*
 * Describes the identity of a device: a required signature, optional localized vendor and model, a
 * plain serial string and a System.Version.
 */
using Newtonsoft.Json;
using System;

namespace Brivimex.Device.Dto
{
	public class DeviceInformationDto
	{
		[JsonProperty(PropertyName = "signature"), JsonRequired]
		public DeviceSignature Signature { get; set; }

		[JsonProperty(PropertyName = "vendor")]
		public LocalizedString Vendor { get; set; }

		[JsonProperty(PropertyName = "model")]
		public LocalizedString Model { get; set; }

		[JsonProperty(PropertyName = "serial")]
		public string Serial { get; set; }

		[JsonProperty(PropertyName = "version")]
		public Version Version { get; set; }
	}
}
