/*
 * An item unit for floating-point values that reports ALARM when a reading lies outside the range
 * from min_alarm_value to max_alarm_value; both ends count as normal.
 */
using System;
using System.Globalization;

using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.driver.opc.da.module.api.models;

namespace dralaria.driver.opc.da.module.units
{
	internal class DoubleItem : BaseItem
	{
		public DoubleItem(	string uid, 
							string unitType, 
							string name, 
							ISettings settings) 
			: base(uid, unitType, name, settings)
		{
		}

		#region properties
		public double MaxAlarmValue => Settings.Get("max_alarm_value", 0d);
		public double MinAlarmValue => Settings.Get("min_alarm_value", 0d);
		#endregion

		#region package methods
		public override string GetStateOnValueChanged(ItemData data)
		{
			// Strings are parsed with the current culture, so the decimal separator depends on the
			// host locale.
			var value = Convert.ToDouble(data.Value, CultureInfo.CurrentCulture);

			// Both limits default to 0, so without settings only exactly 0 is NORM. A NaN reading
			// fails both comparisons and is NORM.
			return value < MinAlarmValue || value > MaxAlarmValue ? "ALARM" : "NORM";
		}
		#endregion
	}
}
