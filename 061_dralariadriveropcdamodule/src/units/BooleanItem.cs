/*
 * An item unit for boolean values: it reports ALARM when the received value equals the alarm_value
 * setting and NORM otherwise.
 */
using System;

using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.driver.opc.da.module.api.models;

namespace dralaria.driver.opc.da.module.units
{
	internal class BooleanItem : BaseItem
	{
		public BooleanItem(	string uid, 
							string unitType, 
							string name, 
							ISettings settings) 
			: base(uid, unitType, name, settings)
		{
		}

		#region properties
		public bool AlarmValue => Settings.Get("alarm_value", false);
		#endregion

		#region package methods
		/// <summary>
		/// With alarm_value unset, the default false applies, so a false reading is ALARM.
		/// Convert.ToBoolean throws on strings other than true or false.
		/// </summary>
		public override string GetStateOnValueChanged(ItemData data) => Convert.ToBoolean(data.Value) == AlarmValue ? "ALARM" : "NORM";
		#endregion
	}
}
