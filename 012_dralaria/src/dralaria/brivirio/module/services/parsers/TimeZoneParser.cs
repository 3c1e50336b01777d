/*
 * Builds a Timezone from a message or from a delimited record. Each time interval in it is either
 * a plain interval with an integer day mask or a shiftwork interval. IsShiftworkInterval chooses
 * between the two by testing the days field against SHIFTWORK_DAYS_REGEX. The interval parsers
 * throw ArgumentException on bad input instead of skipping it, so a single malformed interval
 * fails the whole time zone.
 */
using System;
using DRAREREX.Misc;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using static dralaria.brivirio.module.services.SprParser;

namespace dralaria.brivirio.module.services.parsers;

using Param = dralaria.primitives.dto.meta.Param;

internal static class TimeZoneParser {

	/// <summary>
	/// In a shiftwork days field, a leading 640 sets the holiday flag on the interval, while 512
	/// leaves it false.
	/// </summary>
	private static readonly string HOLIDAY_FLAG     = "640";
	private static readonly string DATE_FORMAT      = "dd.MM.yy";
	private static readonly string LONG_DATE_FORMAT = "dd.MM.yyyy";

	internal static readonly string[] TIME_FORMATS = { "HH:mm:ss", "H:mm" };
	internal static readonly int DEFAULT_PARAMS_COUNT = 2;

	/// <summary>
	/// The pattern is a flag (640 or 512), a date written as two digits, two digits and four
	/// digits, then a period of one to three digits, all separated by commas.
	/// </summary>
	internal static readonly string SHIFTWORK_DAYS_REGEX = @"^(640|512),(\d{2}).(\d{2}).(\d{4}),(\d{1,3})$";

	public static bool IsShiftworkInterval( string daysStr ) {
		return daysStr is not null && Regex.Match( daysStr, SHIFTWORK_DAYS_REGEX ).Success;
	}

	internal static ShiftworkInterval Parse( string beginDateStr, string endDateStr, string daysDatePeriodStr ) {
		return ParseShiftworkInterval( beginDateStr, endDateStr, daysDatePeriodStr );
	}

	/// <summary>
	/// The days field is split on commas into flag, start date and period. The period must be a
	/// non-negative integer, and the times must match one of TIME_FORMATS.
	/// </summary>
	internal static ShiftworkInterval ParseShiftworkInterval( string beginDateStr, string endDateStr, string daysDatePeriodStr ) {

		var daysDateInfoArr = daysDatePeriodStr.Split( ',' );

		if (int.TryParse(daysDateInfoArr[2], out var period) && period >= 0 &&
			DateTime.TryParseExact(daysDateInfoArr[1], new[] { DATE_FORMAT, LONG_DATE_FORMAT }, null, DateTimeStyles.None, out var startDate) &&
			DateTime.TryParseExact(beginDateStr, TIME_FORMATS, null, DateTimeStyles.None, out var beginTime) &&
			DateTime.TryParseExact(endDateStr, TIME_FORMATS, null, DateTimeStyles.None, out var endTime)
		){
			// Both constructors here receive the end time before the begin time.
			return new ShiftworkInterval(period, daysDateInfoArr[0] == HOLIDAY_FLAG, startDate, endTime, beginTime);
		} else {
			throw new ArgumentException("Shiftwork parse has been failed");
		}
	}

	internal static Interval ParseInterval( string strBeginTime, string strEndTime, string strDays ) {

		// The days field must be an integer, which is passed on as the day flags.
		if ( DateTime.TryParseExact( strBeginTime, TIME_FORMATS, null, DateTimeStyles.None, out var beginTime ) && DateTime.TryParseExact( strEndTime, TIME_FORMATS, null, DateTimeStyles.None, out var endTime ) && int.TryParse(strDays, out var daysFlags) ) {
			return new Interval( daysFlags, endTime, beginTime );
		} else {
			throw new ArgumentException("Interval parse has been failed");
		}
	}

	internal static dralaria.brivirio.module.services.Timezone Parse( Msg sprMessage, ParserConfiguration parserConfiguration ) {
		// INTERVAL.days.count gives the number of indexed interval entries to read.
		var value = sprMessage.GetParamAsInt32( "INTERVAL.days.count" );
		var extendedParamsDict = new Dictionary<string, string>();
		var shiftworkList = new List<ShiftworkInterval>();
		var intervalList = new List<Interval>();

		for ( var i = 0; i < value; i++ ) {
			var begTimeStr = sprMessage.GetParam( $"INTERVAL.time1.{i}" );
			var endTimeStr = sprMessage.GetParam( $"INTERVAL.time2.{i}" );
			var daysDateInfo = sprMessage.GetParam( $"INTERVAL.days.{i}" );


			// Each entry is classified by its days field, so the shiftwork and plain lists keep
			// their message order.
			if (IsShiftworkInterval(daysDateInfo)) {
				shiftworkList.Add(Parse(begTimeStr, endTimeStr, daysDateInfo));
			} else {
				intervalList.Add(ParseInterval(begTimeStr, endTimeStr, daysDateInfo));
			}
		}

		foreach ( var ( _, param ) in parserConfiguration.ExtendedParamPosition ) {
			extendedParamsDict[ param.Id ] = sprMessage.GetParam( param.Id );
		}

		// A non-integer time_zone throws instead of defaulting.
		if ( !int.TryParse( sprMessage.GetParam( "time_zone" ), out var timezoneId ) ) {
			throw new ArgumentException("Wrong time zone param time_zone");
		}

		var timezoneName = sprMessage.GetParam( "name" );

		return new dralaria.brivirio.module.services.Timezone( timezoneId, timezoneName, intervalList, shiftworkList, extendedParamsDict );
	}

	internal static dralaria.brivirio.module.services.Timezone Parse( string tzString, bool shiftwork, ParserConfiguration parserConfiguration ) {

		// The width of each interval group in the record: 5 fields for shiftwork and 3 otherwise.
		var w = shiftwork ? 5 : 3;
		var parserConfigExP = parserConfiguration.ExtendedParamPosition;
		var parts = tzString.Split( parserConfiguration.SeparatorConfig.TimezoneItemSep ).AsSpan();
		var extendedParamsDict = new Dictionary<string, string>();
		var shiftworkList = new List<ShiftworkInterval>();
		var intervalList = new List<Interval>();

		// Extended field i sits at index 2 + i, after the id and the name.
		if ( parserConfigExP.Any() ) {
			if ( parts.Length < parserConfigExP.Count + DEFAULT_PARAMS_COUNT ) {
				throw new ArgumentException("Timezone data corrupted");
			}

			foreach ( var (i, param) in parserConfigExP ) {
				extendedParamsDict[ param.Id ] = parts[ DEFAULT_PARAMS_COUNT + i ];
			}
		}

		if (parts.Length > 1) {

			// The fields after the header must form whole groups. For example, with w = 3 and two
			// extended fields, 10 fields leave 6 and pass, while 11 leave 7 and throw.
			if ( (parts.Length - (DEFAULT_PARAMS_COUNT + parserConfigExP.Count)) % w != 0 ) {
				throw new ArgumentException("Timezone data corrupted");
			}

			// Only the first three fields of each group are read, so with w = 5 the last two
			// fields are skipped. With 10 fields, w = 3 and a header of 4, the loop reads groups
			// at indices 4 and 7 and stops at 10.
			for ( var i = parserConfigExP.Count + DEFAULT_PARAMS_COUNT; i + w - DEFAULT_PARAMS_COUNT < parts.Length; i += w ) {
				if (IsShiftworkInterval(parts[i + 2])) {
					shiftworkList.Add(ParseShiftworkInterval(parts[i], parts[i + 1], parts[i + 2]));
				} else {
					intervalList.Add(ParseInterval(parts[i], parts[i + 1], parts[i + 2]));
				}
			}
		}


		// Field 0 must be an integer id, and field 1 is used as the name.
		if ( !int.TryParse( parts[ 0 ], out var timezoneId ) ) {
			throw new ArgumentException("Timezone id cannot be parsed");
		}
		return new dralaria.brivirio.module.services.Timezone( timezoneId, parts[ 1 ], intervalList, shiftworkList, extendedParamsDict );
	}
}
