/*
 * An item unit for signed integers: it is NORM while the reading lies between min_alarm_value and
 * max_alarm_value inclusive, and ALARM outside that range.
 */
using System;

using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.driver.opc.da.module.api.models;

namespace dralaria.driver.opc.da.module.units
{
	internal class IntegerItem : BaseItem
	{
		public IntegerItem(	string uid, 
							string unitType, 
							string name, 
							ISettings settings) 
			: base(uid, unitType, name, settings)
		{
		}

		#region properties
		public Int64 MaxAlarmValue => Settings.Get("max_alarm_value", 0L);
		public Int64 MinAlarmValue => Settings.Get("min_alarm_value", 0L);
		#endregion

		#region package methods
		public override string GetStateOnValueChanged(ItemData data)
		{
			// Convert.ToInt64 rounds fractional readings and throws on values outside the Int64
			// range. With both limits at their default 0, a reading of 1 is ALARM.
			var value = Convert.ToInt64(data.Value);

			return value < MinAlarmValue || value > MaxAlarmValue ? "ALARM" : "NORM";
		}
		#endregion
	}
}
