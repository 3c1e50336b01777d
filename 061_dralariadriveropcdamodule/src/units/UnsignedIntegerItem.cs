/*
 * An item unit for unsigned integers: it is NORM while the reading lies between min_alarm_value
 * and max_alarm_value inclusive, and ALARM outside that range.
 */
using System;

using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.driver.opc.da.module.api.models;

namespace dralaria.driver.opc.da.module.units
{
	internal class UnsignedIntegerItem : BaseItem
	{
		public UnsignedIntegerItem(	string uid, 
									string unitType, 
									string name, 
									ISettings settings) 
			: base(uid, unitType, name, settings)
		{ }

		#region properties
		public UInt64 MaxAlarmValue => Settings.Get("max_alarm_value", 0UL);
		public UInt64 MinAlarmValue => Settings.Get("min_alarm_value", 0UL);
		#endregion

		#region package methods
		public override string GetStateOnValueChanged(ItemData data)
		{
			// Convert.ToUInt64 throws OverflowException on negative readings instead of reporting
			// ALARM.
			var value = Convert.ToUInt64(data.Value);
			
			// Example: with min 10 and max 20, readings 9 and 21 are ALARM, and 10 through 20 are
			// NORM.
			return value < MinAlarmValue || value > MaxAlarmValue ? "ALARM" : "NORM";
		}
		#endregion
	}
}
