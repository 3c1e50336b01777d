/*
 * Holds a minute-precision date and time read from the act_param_time_* entries of a settings
 * dictionary, and converts it to a DateTime with seconds set to zero.
 */
using System;
using System.Collections.Generic;
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.api.models
{
    record BioSmartTime
    {
        public int Year { get; private set; }
        public int Month { get; private set; }
        public int Day { get; private set; }
        public int Hour { get; private set; }
        public int Minute { get; private set; }

        public BioSmartTime(Dictionary<string, object> settings)
        {
            Year = GetValue(settings, "act_param_time_year");
            Month = GetValue(settings, "act_param_time_month");
            Day = GetValue(settings, "act_param_time_day");
            Hour = GetValue(settings, "act_param_time_hour");
            Minute = GetValue(settings, "act_param_time_minute");
        }

        public DateTime ToDate()
        {
            // Out-of-range parts, such as month 13 or day 31 in April, make the DateTime
            // constructor throw ArgumentOutOfRangeException. The resulting Kind is Unspecified.
            return new DateTime(Year, Month, Day, Hour, Minute, 0);
        }
        
        private int GetValue(Dictionary<string, object> settings, string propertyName)
        {
            // A missing key throws KeyNotFoundException here. A present value must be a string,
            // because the cast below throws for any other type, and it must parse with
            // Convert.ToInt32, for example "15" gives 15.
            var value = settings[propertyName];
            if (value == null)
                throw new InvalidOperationException("Property with name = " + propertyName + " can not be null");
            if (string.IsNullOrWhiteSpace((string)value))
                throw new InvalidOperationException("Property with name = " + propertyName + " can not be empty");

            return Convert.ToInt32(value);
        }
        
    }
}
