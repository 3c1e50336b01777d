/*
 * Pairs an identifier key with its QR string, and both are required in JSON. One constructor takes
 * a whole key; the other builds the key from a bare code.
 */
using Brivimex.AccessControl;
using System;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Dto
{
	public class IdentifierGeneratedQRDto
	{
		[JsonProperty(PropertyName = "key", Required = Required.Always)]
		public IdentifierKey Key { get; set; }

		[JsonProperty(PropertyName = "qr", Required = Required.Always)]
		public string QR { get; set; }

		/// <summary>
		/// Leaves both properties null; set them before serializing, because Required.Always
		/// rejects null values on write.
		/// </summary>
		public IdentifierGeneratedQRDto()
		{
		}

		public IdentifierGeneratedQRDto(IdentifierKey key, string qr) {
			Key = key;
			QR = qr;
		}

		/// <summary>
		/// A bare code is always keyed as a QrBrivimex identifier.
		/// </summary>
		public IdentifierGeneratedQRDto(IdentifierCode code, string qr) {
			Key = new IdentifierKey{Code = code, Type = IdentifierType.QrBrivimex};
			QR = qr;
		}
	}
}
