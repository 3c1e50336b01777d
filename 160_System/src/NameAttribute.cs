/*
 * Stores a display name for a class or struct and resolves it at construction: strings are kept as
 * given and other values use ToString(). Enums are resolved through their serialization string.
 */
using System;

namespace System
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
	public sealed class NameAttribute :
		Attribute
	{
		public NameAttribute(object value) =>
			Name = value switch
			{
				string name => name,
				Enum en => getEnumName(getEnumType(en), en),
				_ => value.ToString(),
			};

		public string Name { get; private set; }

		private static Type getEnumType(Enum value) => typeof(Enum<>).MakeGenericType(value.GetType());

		/// <summary>
		/// Closes Enum&lt;&gt; over the runtime enum type, then reflectively calls its static
		/// GetSerializationStringValue with the value.
		/// </summary>
		private static string getEnumName(Type enumType, Enum value) => enumType.GetMethod(name: "GetSerializationStringValue").Invoke(obj: null, parameters: new object[] { value }).As<string>();
	}
}
