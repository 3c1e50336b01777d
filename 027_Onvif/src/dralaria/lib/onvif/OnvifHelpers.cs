/*
 * Converts an ONVIF date and time structure to an Unspecified-kind System.DateTime in whole
 * seconds; fields out of range throw.
 */
using System;
using Onvif.Services;

namespace dralaria.lib.onvif
{
    public class OnvifHelpers
    {
        public static System.DateTime ToDateTime(global::Onvif.Services.DateTime dateTime)
        {
            var date = dateTime.Date;
            var time = dateTime.Time;

            return new System.DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
        }
    }
}
