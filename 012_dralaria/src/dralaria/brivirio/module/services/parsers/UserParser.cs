/*
 * Builds User objects either from one delimited record or from a message, and both paths share the
 * same helpers. convert replaces extended values that break a range or enumeration constraint with
 * the constraint's default. getCardList pairs card codes with facility codes. parseLevels merges
 * department and user access levels, with optional time windows, into LevelLink entries.
 */
using DRAREREX.Misc;
using System.Linq;
using static dralaria.brivirio.module.services.SprParser;
using Depart = dralaria.brivirio.module.services.Department;
using dtoParam =  dralaria.primitives.dto.meta.Param;
using Timezone = dralaria.brivirio.module.services.Timezone;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using dralaria.brivirio.module.services.models;


namespace dralaria.brivirio.module.services.parsers;

using User = dralaria.brivirio.module.services.User;

internal static class UserParser {

    /// <summary>
    /// Splits a comma list of level ids. Empty items and non-numeric items are ignored, "*" becomes
    /// ALWAYS, and any "-" empties the whole result at once. For example, "3,*,x,5" gives [3,
    /// ALWAYS, 5], while "3,-" gives [].
    /// </summary>
    private static IReadOnlyList<int> parseLevelsList(string levelsString) {

        var result = Array.Empty<int>().AsEnumerable();

        foreach (var l in levelsString.Split(',')) {
            if (string.IsNullOrEmpty(l)) {
                continue;
            }

            if (l == "-") {
                return Array.Empty<int>();
            }

            if (l == "*") {
                result = result.Append(ALWAYS);
                continue;
            }

            if (int.TryParse(l, out var lValue)) {
                result = result.Append(lValue);
            }
        }

        return result.ToArray();
    }

    /// <summary>
    /// Entries are "level_begin*end" separated by commas, with times in "dd-MM-yy H:mm:ss". An
    /// entry is kept only when the level is positive, both times parse and the begin time is before
    /// the end time. A later entry for the same level replaces an earlier one.
    /// </summary>
    private static IReadOnlyDictionary<int, (DateTime Start, DateTime End)> parseLevelsTimes(string levelsTimesString, Regex regex) {

        var levelsTimesMap = new Dictionary<int, (DateTime, DateTime)>();
        var matches = regex.Matches(levelsTimesString);

        var parts = levelsTimesString.Split(',').Select(x => x.Split('_'));
        foreach (var part in parts) {
            if (part.Length < 2) {
                continue;
            }

            if (!int.TryParse(part[0], out var levelId) || levelId <= 0) {
                continue;
            }

            var splittedTime = part[1].Split('*');
            var strBeginTime = splittedTime[0];
            var strEndTime = splittedTime[1];

            if (!DateTime.TryParseExact(strBeginTime, "dd-MM-yy H:mm:ss", null, System.Globalization.DateTimeStyles.None, out var beginTime)) {
                continue;
            }
            if (!DateTime.TryParseExact(strEndTime, "dd-MM-yy H:mm:ss", null, System.Globalization.DateTimeStyles.None, out var endTime)) {
                continue;
            }

            if (beginTime < endTime) {
                levelsTimesMap[levelId] = (beginTime, endTime);
            }
        }

        return levelsTimesMap;
    }


    /// <summary>
    /// Department levels come first and are marked true. If they include ALWAYS they collapse to a
    /// single ALWAYS link. User levels follow, marked false and carrying their time window when one
    /// exists.
    /// </summary>
    private static IReadOnlyList<LevelLink> parseLevels(string userLevelsString, string levelsTimesString, string depLevelsString, Regex levelTimeRegex) {

        var tempLevels = Array.Empty<LevelLink>().AsEnumerable();

        var departmentLevels = parseLevelsList(depLevelsString);

        if (departmentLevels.Contains(ALWAYS)) {
            tempLevels = tempLevels.Append(new LevelLink(ALWAYS, true));
        } else {
            tempLevels = tempLevels.Concat(departmentLevels.Select(x => new LevelLink(x, true)));
        }

        var levelsTimesMap = parseLevelsTimes(levelsTimesString, levelTimeRegex);

        var userLavels = parseLevelsList(userLevelsString);

        foreach (var ul in userLavels) {
            if (levelsTimesMap.TryGetValue(ul, out var times)) {
                tempLevels = tempLevels.Append(new LevelLink(ul, false, times.Start, times.End));
            } else {
                tempLevels = tempLevels.Append(new LevelLink(ul, false));
            }
        }

        // When neither list gives a level, the result is a single NEVER link, never an empty list.
        if (!tempLevels.Any()) {
            return new LevelLink[] { new LevelLink(NEVER, false) };
        }

        return tempLevels.ToArray();
    }


	/// <summary>
	/// A range constraint takes precedence over an enumeration constraint. Values that fail the
	/// applicable check are replaced by the constraint's Default as a string, or by "" when there
	/// is no Default.
	/// </summary>
	private static string convert( string value, dtoParam param ) {
		//RangeConstraint
		if ( param.RangeConstraint is { } rangeConstraint ) {

			if ( !double.TryParse( value, out var dValue ) ) {
				return rangeConstraint.Default?.ToString() ?? "";
			}

			// Bounds are exclusive and are checked only when Min and Max are both int or both
			// double. For example, with min 0 and max 10, "10" falls back to the default. Other
			// bound types accept any number.
			var correctConstr = rangeConstraint.Min switch {
				int minDValue when rangeConstraint.Max is int maxDValue => (minDValue < dValue && dValue < maxDValue),
				double minDValue when rangeConstraint.Max is double maxDValue => (minDValue < dValue && dValue < maxDValue),
				_ => true
			};

			if ( !correctConstr ) {
				return rangeConstraint.Default?.ToString() ?? "";
			}

			return value;
		}

		//EnumerationConstraint
		if ( param.EnumConstraint is { } enumConstraint ) {
			// The value must equal the string form of one item's Value.
			if ( enumConstraint.Items.Select( x => x.Value ).All( i => i.ToString() != value.ToString() ) ) {
				return enumConstraint.Default?.ToString() ?? "";
			}

			return value;
		}

		return value;
	}

    /// <summary>
    /// Card and facility strings are split on spaces and paired by position, stopping at the
    /// shorter list. A pair is kept only if it still has a non-blank code and facility after the
    /// optional transform.
    /// </summary>
    internal static IReadOnlyList<Card> getCardList( string cardString, string facilityString, SprParser.CardTransformFunc transformFunc ) {
		var cardsStringArr = cardString.Split( new[] { " " }, StringSplitOptions.RemoveEmptyEntries );
		var facilityStringArr = facilityString.Split( new[] { " " }, StringSplitOptions.RemoveEmptyEntries );
		var cardList = new List<Card>();

		for ( var k = 0; cardsStringArr.Length > k && facilityStringArr.Length > k; k++ ) {

			var file = new Card(cardsStringArr[k], facilityStringArr[k]);

			if ( transformFunc is not null ) {
				file = transformFunc( file );
			}

			if ( !string.IsNullOrWhiteSpace( file.Facility ) && !string.IsNullOrWhiteSpace( file.Code ) ) {
				cardList.Add( file );
			}
		}

		return cardList;
	}

	public static User Parse( string data, SprParser.CardTransformFunc transformFunc, ParserConfiguration<UserDataInfo> parserConfiguration ) {

        var (userInfo, separatorConfig, exParamsConfig) = parserConfiguration;

        var parts = data.Split(separatorConfig.AccountsItemSep);

        // The record must have exactly ParamsCount + ExParamsCount fields, otherwise it throws.
        if ( parts.Length != userInfo.ParamsCount + userInfo.ExParamsCount ) {
            throw new Exception("User parse has error, params length wrong");
        }

        var extendedParamsDict = new Dictionary<string, string>();
		string levelsTimes;
		// By default the parent id comes from field 12, but an extended parameter with id
		// "parent_id" overrides it.
		var parentId = parts[ 12 ];

        foreach (var (i, param) in exParamsConfig) {
            if (param.Id == "parent_id") {
                parentId = parts[ userInfo.ParamsCount + i ];
            }
            // Extended field i sits at ParamsCount + i. Add throws if two configured parameters
            // share an id.
            var val = convert(parts[userInfo.ParamsCount + i], param);
            extendedParamsDict.Add(param.Id, val);
        }

        var id = parts[0];
        var name = parts[1];
        // Field 3 holds the card codes and field 2 the matching facility codes.
        var cardList = getCardList( parts[ 3 ], parts[ 2 ], transformFunc);
        var area = parts[4];
        var begin = parts[5];
        var exp = parts[6];
        var isApb = parts[7] == "1";
        var isLocked = parts[8] == "1";
        var pin = parts[9];


		// The user levels are read from field 10 and their times from field 11.
		var rawLevels = parts[ 10 ];
		var userLevel = parts[ 11 ];
		// Field 13 holds the department's levels.
		var depLevels = parts[ 13 ];
		levelsTimes = parts[ 11 ];

		var levels = parseLevels(rawLevels, userLevel, depLevels, parserConfiguration.ParserInfo.LevelTimesRegex);

		// Dates are accepted with or without a time part, and an unparseable date leaves the value
		// null.
		var dateFormats = new[] { "dd.MM.yyyy H:mm:ss", "dd.MM.yyyy" };

		DateTime? beginDate = null;
		if ( DateTime.TryParseExact( begin, dateFormats, null, System.Globalization.DateTimeStyles.None, out var parsedBegin ) ) {
			beginDate = parsedBegin;
		}

		DateTime? expDate = null;
		if ( DateTime.TryParseExact( exp, dateFormats, null, System.Globalization.DateTimeStyles.None, out var parsedExp ) ) {
			expDate = parsedExp;
		}

		// The final flag is true when the level list is empty or starts with a comma.
		return new User( id, name, parentId, isApb, isLocked, pin, area, beginDate, expDate, cardList, levels, extendedParamsDict, rawLevels.FirstOrDefault() == ',' || string.IsNullOrEmpty( rawLevels ) );
    }

    /// <summary>
    /// Reads the same data as the string form, but by parameter name. Extended values are assigned
    /// instead of added, so a repeated id keeps the last value.
    /// </summary>
    internal static User Parse( ref Msg message, SprParser.CardTransformFunc transformFunc, ParserConfiguration<UserDataInfo> parserConfiguration ) {

        var extendedParamsDict = new Dictionary<string, string>();

        foreach (var param in parserConfiguration.ExtendedParamPosiotion.Values) {
            var val = message.GetParam(param.Id);

            extendedParamsDict[ param.Id ] = convert(val, param).ToString();
        }

        var dateFormats = new[] { "dd.MM.yyyy H:mm:ss", "dd.MM.yyyy" };

        DateTime? expiredDate = null;
        if ( DateTime.TryParseExact( message.GetParam( "expired" ), dateFormats, null, System.Globalization.DateTimeStyles.None, out var parsedExpired ) ) {
            expiredDate = parsedExpired;
        }

        DateTime? beginDate = null;
        if ( DateTime.TryParseExact( message.GetParam( "begin" ), dateFormats, null, System.Globalization.DateTimeStyles.None, out var parsedBegin ) ) {
            beginDate = parsedBegin;
        }

        // Card codes come from "card" and facilities from "facility_code", paired as in the string
        // form.
        var cardList = getCardList( message.GetParam( "card" ), message.GetParam( "facility_code" ), transformFunc );

        var rawLevels = message.GetParam("level_id");
        var levelsTimes = message.GetParam( "levels_times" );
        var depLevels = message.GetParam("depatment_levels");

        var levels = parseLevels(rawLevels, levelsTimes, depLevels, parserConfiguration.ParserInfo.LevelTimesRegex);

        // The APB and lock flags are true only when the integer value is 1.
        var user = new User( message.GetParam("person_id"),
                             message.GetParam("name"),
                             message.GetParam("parent_id"),
                             message.GetParamAsInt32("is_apb") == 1,
                             message.GetParamAsInt32("is_locked") == 1,
                             message.GetParam("pin"),
                             message.GetParam("area_id"),
                             beginDate,
                             expiredDate,
                             cardList,
                             levels,
                             extendedParamsDict,
                             rawLevels.FirstOrDefault() == ',' || string.IsNullOrEmpty( rawLevels ) );

        return user;
    }
}
