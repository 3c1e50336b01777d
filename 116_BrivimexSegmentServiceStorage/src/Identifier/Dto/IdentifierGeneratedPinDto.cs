using Brivimex.AccessControl;
using System;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Dto
{
	/// <summary>
	/// A PIN paired with the key of the identifier it was generated for; both fields are required
	/// on the wire.
	/// </summary>
	public class IdentifierGeneratedPinDto
	{
		[JsonProperty(PropertyName = "key", Required = Required.Always)]
		public IdentifierKey Key { get; set; }

		[JsonProperty(PropertyName = "pin", Required = Required.Always)]
		public string Pin { get; set; }

		public IdentifierGeneratedPinDto()
		{
		}

		/// <summary>
		/// The type defaults to the enum default (Card) when the caller knows only the code.
		/// </summary>
		public IdentifierGeneratedPinDto(IdentifierCode identifierCode, string pin, IdentifierType identifierType = default) {
			Key = new IdentifierKey{Code = identifierCode, Type = identifierType };
			Pin = pin;
		}
	}
}
