using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;
using Brivimex.AccessControl;

namespace Brivimex.NC
{
	/// <summary>
	/// Событие данных контроллера NC
	/// </summary>
	public class NCControllerEvent : ITypeNamed
	{
		/// <summary>
		/// Имя типа события
		/// </summary>
		[JsonIgnore]
		public string TypeName { get; set; }

		/// <summary>
		/// Тип события
		/// </summary>
		[JsonIgnore]
		public NCControllerEventType Type { get => TypeName?.ToEnum <NCControllerEventType> () ?? default (NCControllerEventType); set => TypeName = value.ToSerializationString (); }

		/// <summary>
		/// IP-адрес
		/// </summary>
		[JsonProperty (PropertyName = "address")]
		public IPAddress Address { get; set; }

		/// <summary>
		/// Кода идентификаторов
		/// </summary>
		[JsonProperty (PropertyName = "identifier_codes")]
		public HashSet <IdentifierCode> IdentifierCodes { get; set; } = new HashSet <IdentifierCode> ();

		/// <summary>
		/// Причины события
		/// </summary>
		[JsonProperty (PropertyName = "reasons")]
		public HashSet <NCControllerEventReasonType> Reasons { get; set; } = new HashSet <NCControllerEventReasonType> ();
	}
}
