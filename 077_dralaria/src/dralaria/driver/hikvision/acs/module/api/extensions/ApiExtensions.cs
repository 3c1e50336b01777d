/*
 * Conversion helpers for the access-control driver. They convert UTF-8 text to and from
 * fixed-size, zero-padded byte buffers, the SDK yes/no byte enum to and from bool, and packed
 * version numbers to dotted strings. They also turn event records into a device type tag plus
 * channel number and classify SDK log codes as verified passages. The rest build a localized
 * temperature and mask text, and parse device time and date-time strings into nullable DateTime
 * values that are null when parsing fails. No method keeps state.
 */
using HikSDKWrapper;
using HikSDKWrapper.isapi.models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.hikvision.acs.module.api.extensions;

internal static class ApiExtensions
{
    /// <summary>
    /// Encodes as UTF-8 into a new zero-filled buffer of exactly maxLength bytes and drops bytes
    /// beyond maxLength. For example, "abc" with maxLength 8 gives 61 62 63 followed by five zero
    /// bytes, which ByteArrayToString reads back as "abc".
    /// </summary>
    public static byte[] StringToByteArray(this string source, uint maxLength)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(source);
        byte[] result = new byte[maxLength];
        
        Array.Copy(bytes, 0, result, 0, bytes.Length > maxLength ? (int)maxLength : (int)(uint)bytes.Length);
        
        return result;
    }
    
    /// <summary>
    /// Decodes only the bytes before the first zero byte, so the padding written by
    /// StringToByteArray is dropped; a null array gives an empty string.
    /// </summary>
    public static string ByteArrayToString(this byte[]? source)
    {
        return source != null ? Encoding.UTF8.GetString(source.TakeWhile(c => c != 0).ToArray()) : string.Empty;
    }
    
    public static bool ToBool(this ByteToBoolEnum @enum)
    {
        return @enum == ByteToBoolEnum.YES;
    }
    
    public static ByteToBoolEnum ToEnum(this bool  value)
    {
        return value ? ByteToBoolEnum.YES : ByteToBoolEnum.NO;
    }
    
    public static string ToVersionString(this uint version)
    {
        IEnumerable<byte> numbers = BitConverter.GetBytes(version).Reverse();
        
        return string.Join('.', numbers);
    }

    /// <summary>
    /// Checks reader, door, alarm input, alarm output and case sensor numbers in that order and
    /// returns the first nonzero one with its type tag. Readers and doors keep their number, while
    /// the other three are made zero-based, so dwAlarmInNo 3 gives ("AX_HIKVISION_ACS_INPUT", 2);
    /// the greater-than-zero test keeps the subtraction from wrapping. With every number zero, the
    /// root tag and 0 are returned.
    /// </summary>
    public static (string, uint) GetDeviceInfo(this NET_DVR_ACS_EVENT_INFO eventInfo)
    {
        if (eventInfo.dwCardReaderNo > 0)          return ("AX_HIKVISION_ACS_READER", eventInfo.dwCardReaderNo);
        if (eventInfo.dwDoorNo > 0)                return ("AX_HIKVISION_ACS_DOOR", eventInfo.dwDoorNo);
        if (eventInfo.dwAlarmInNo > 0)             return ("AX_HIKVISION_ACS_INPUT", eventInfo.dwAlarmInNo - 1);
        if (eventInfo.dwAlarmOutNo > 0)            return ("AX_HIKVISION_ACS_OUTPUT", eventInfo.dwAlarmOutNo - 1);
        if (eventInfo.dwCaseSensorNo > 0)          return ("AX_HIKVISION_ACS_CASE", eventInfo.dwCaseSensorNo - 1);

        return ("AX_HIKVISION_ACS_ROOT", 0);
    }
    /// <summary>
    /// Same order and zero-based rule as the SDK overload, applied to the event's Data fields.
    /// </summary>
    public static (string, uint) GetDeviceInfo(this ISAPIAccessControllerEvent eventInfo)
    {
        if (eventInfo.Data.CardReaderNumber > 0)   return ("AX_HIKVISION_ACS_READER", eventInfo.Data.CardReaderNumber);
        if (eventInfo.Data.DoorNumber > 0)         return ("AX_HIKVISION_ACS_DOOR", eventInfo.Data.DoorNumber);
        if (eventInfo.Data.AlarmInNumber > 0)      return ("AX_HIKVISION_ACS_INPUT", eventInfo.Data.AlarmInNumber - 1);
        if (eventInfo.Data.AlarmOutNumber > 0)     return ("AX_HIKVISION_ACS_OUTPUT", eventInfo.Data.AlarmOutNumber - 1);
        if (eventInfo.Data.CaseSensorNumber > 0)   return ("AX_HIKVISION_ACS_CASE", eventInfo.Data.CaseSensorNumber - 1);

        return ("AX_HIKVISION_ACS_ROOT", 0);
    }
    
    /// <summary>
    /// True only for the main event major type combined with one of the listed minor codes for a
    /// verified passage; any other minor value, including one with no enum member, falls to false.
    /// </summary>
    public static bool IsAccessInOutEvent(this SDKLogMajorTypesEnum major, uint minor)
    {
        if (major != SDKLogMajorTypesEnum.MAJOR_EVENT) return false;
        
        switch ((EventMinorEventEnum)minor)
        {
            case EventMinorEventEnum.LEGAL_CARD_PASS:
            case EventMinorEventEnum.CARD_AND_PSW_PASS:
            case EventMinorEventEnum.FINGERPRINT_COMPARE_PASS:
            case EventMinorEventEnum.CARD_FINGERPRINT_VERIFY_PASS:
            case EventMinorEventEnum.CARD_FINGERPRINT_PASSWD_VERIFY_PASS:
            case EventMinorEventEnum.FINGERPRINT_PASSWD_VERIFY_PASS:
            case EventMinorEventEnum.FACE_AND_FP_VERIFY_PASS:
            case EventMinorEventEnum.FACE_AND_PW_VERIFY_PASS:
            case EventMinorEventEnum.FACE_AND_CARD_VERIFY_PASS:
            case EventMinorEventEnum.FACE_AND_PW_AND_FP_VERIFY_PASS:
            case EventMinorEventEnum.FACE_CARD_AND_FP_VERIFY_PASS:
            case EventMinorEventEnum.EMPLOYEENO_AND_FP_VERIFY_PASS:
            case EventMinorEventEnum.EMPLOYEENO_AND_FP_AND_PW_VERIFY_PASS:
            case EventMinorEventEnum.FACE_VERIFY_PASS:
            case EventMinorEventEnum.EMPLOYEENO_AND_FACE_VERIFY_PASS:
            case EventMinorEventEnum.EMPLOYEENO_AND_PW_PASS:
            case EventMinorEventEnum.PEOPLE_AND_ID_CARD_COMPARE_PASS:
            case EventMinorEventEnum.COMBINED_VERIFY_PASS:
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// Unit and mask values match case-sensitively and an unknown value contributes an empty
    /// string, but the space is always added, so an unknown mask leaves the temperature text with a
    /// trailing space.
    /// </summary>
    public static string GetTempEventDescription(this IStringLocalizer localizer, string tempUnit, float temp, string mask)
    {
        string temperatureText = tempUnit switch
                     {
                         "celsius"    => localizer["temperature_celsius_fmt", temp],
                         "fahrenheit" => localizer["temperature_fahrenheit_fmt", temp],
                         "kelvin"     => localizer["temperature_kelvin_fmt", temp],
                         _            => string.Empty
                     };
        string maskText = mask switch
                      {
                          "yes" => localizer["mask_yes"],
                          "no"  => localizer["mask_no"],
                          _     => string.Empty
                      };
        return temperatureText + " " + maskText;
    }

    public static bool IsSuccess(this StatusCodes code)
    {
        return code == StatusCodes.OK;
    }

    public static DateTime? TimeToDateTime(this string time)
    {
        // HH accepts only 00 to 23, so the end-of-day value 24:00:00 is mapped to 23:59:59 to stay
        // parseable. The format has no date part, so the result carries the current date.
        if (time == "24:00:00") time = "23:59:59";
        if (!DateTime.TryParseExact(time, "HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result))
            return null;
        return result;
    }
    
    public static DateTime? GetDateTime(this string str, TimeType? timeType)
    {
        // The UTC time type expects a trailing offset such as +02:00, which the parse converts to
        // local time. Any other or null type uses the format without an offset and yields an
        // unspecified-kind value.
        string dateTimeFormat = timeType == TimeType.UTC ? "yyyy-MM-dd'T'HH:mm:sszzz" : "yyyy-MM-ddTHH:mm:ss";
        if (!DateTime.TryParseExact(str, dateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result))
            return null;
        return result;
    }
}
