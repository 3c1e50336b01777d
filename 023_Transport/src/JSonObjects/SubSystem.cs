/*
 * Describes a JSON tree of sub-units for Newtonsoft deserialization. The root holds groups of
 * sub-units that share a type, and each sub-unit may carry an optional configuration block and its
 * own nested groups, so the structure can nest to any depth. The JsonProperty attributes map these
 * internal properties to their JSON names and set which keys are mandatory.
 */
using System.Linq;
using Newtonsoft.Json;

namespace JSonObjects
{
	internal class SubSystem
	{
		/// <summary>
		/// Required.Always makes deserialization fail when this key is missing or null.
		/// </summary>
		[JsonProperty(PropertyName = "subUnits", Required = Required.Always)]
		internal TypedSubUnits[] Boxes { get; set; }
	}

	internal class TypedSubUnits
	{
		[JsonProperty(PropertyName = "subUnitTypeName", Required = Required.Always)]
		internal string TypeName { get; set; }
			
		[JsonProperty(PropertyName = "subUnitsOfThisType", Required = Required.Always)]
		internal SubUnit[] SubUnits { get; set; }

		[JsonProperty(PropertyName = "subUnitTypeSubNumber", Required = Required.Always)]
		internal int TypeSubNumber { get; set; }

		internal TypedSubUnits() { }
		internal TypedSubUnits(string typeName, int typeSubNumber, System.Collections.Generic.IEnumerable<SubUnit> subUnits)
		{
			TypeName = typeName;
			TypeSubNumber = typeSubNumber;
			// ToArray takes a snapshot of the sequence, so later changes to the source do not
			// affect this group.
			SubUnits = subUnits.ToArray();
		}

		/// <summary>
		/// For example, type "Board", number 2 and three units give "Board. Number '2'. (Count:
		/// 3)".
		/// </summary>
		public override string ToString() => $"{TypeName}. Number '{TypeSubNumber}'. (Count: {SubUnits.Length})";
    }

	internal class SubUnit
	{
		[JsonProperty(PropertyName = "typeName", Required = Required.Always)]
		internal string TypeName { get; set; }

		[JsonProperty(PropertyName = "typeNum", Required = Required.Always)]
		internal int TypeNumber { get; set; }

		[JsonProperty(PropertyName = "sun", Required = Required.Always)]
		internal uint Number { get; set; }

		/// <summary>
		/// DisallowNull lets the config key be absent, which leaves the property null, but rejects
		/// an explicit null value.
		/// </summary>
		[JsonProperty(PropertyName = "config", Required = Required.DisallowNull)]
		internal Config Configuration { get; set; }

		/// <summary>
		/// Always required, even for leaf units, which must then send an empty array.
		/// </summary>
		[JsonProperty(PropertyName = "subUnits", Required = Required.Always)]
		internal TypedSubUnits[] SubUnits { get; set; }

		internal SubUnit() { }
		internal SubUnit(string typeName, int typeNumber, uint number, System.Collections.Generic.IEnumerable<TypedSubUnits> typedSubUnits)
		{
			TypeName = typeName;
			TypeNumber = typeNumber;
			Number = number;
			SubUnits = typedSubUnits.ToArray();
		}

		public override string ToString() => TypeName;

		internal class Config
		{
			[JsonProperty(PropertyName = "boardType", Required = Required.DisallowNull)]
			internal string BoardType { get; set; }

			[JsonProperty(PropertyName = "typeSN", Required = Required.DisallowNull)]
			internal int SerialType { get; set; }

			[JsonProperty(PropertyName = "SN", Required = Required.DisallowNull)]
			internal int Serial { get; set; }

			[JsonProperty(PropertyName = "areaNum", Required = Required.DisallowNull)]
			internal int AreaNum { get; set; }

			[JsonProperty(PropertyName = "unitID", Required = Required.DisallowNull)]
			internal string LinkedUnitID { get; set; }

            /// <summary>
            /// Required.Default allows the name to be missing or null, unlike the other config
            /// keys.
            /// </summary>
            [JsonProperty(PropertyName = "name", Required = Required.Default)]
            internal string UnitName { get; set; }
        }
    }
}
