/*
 * An item unit for text values: it reports ALARM when the reading, converted to a string, equals
 * alarm_value exactly, and NORM otherwise.
 */
using System;

using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.driver.opc.da.module.api.models;

namespace dralaria.driver.opc.da.module.units
{
	internal class StringItem : BaseItem
	{
		public StringItem(	string uid, 
							string unitType, 
							string name, 
							ISettings settings) 
			: base(uid, unitType, name, settings)
		{
		}

		#region properties
		public string AlarmValue => Settings.Get("alarm_value", string.Empty);
		#endregion

		#region package methods
		/// <summary>
		/// String equality is ordinal and case-sensitive, so a reading of "alarm" does not match an
		/// alarm_value of "ALARM".
		/// </summary>
		public override string GetStateOnValueChanged(ItemData data) => Convert.ToString(data.Value) == AlarmValue ? "ALARM" : "NORM";
		#endregion
	}
}
