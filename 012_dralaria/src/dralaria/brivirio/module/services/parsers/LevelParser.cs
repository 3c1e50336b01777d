/*
 * Builds a Level either from a delimited record or from a message. The record holds the id, then
 * the configured extended fields, then repeating groups describing access points. Both forms map
 * time-zone markers to the SprParser NEVER, ALWAYS and UNDEFINED values, but they treat blanks and
 * flags differently.
 */
using DRAREREX.Misc;
using System.Linq;
using static dralaria.brivirio.module.services.SprParser;
using Level = dralaria.brivirio.module.services.Level;
using Param = dralaria.primitives.dto.meta.Param;
using System;
using System.Collections.Generic;

namespace dralaria.brivirio.module.services.parsers;

internal static class LevelParser {

	private const int DEFAULT_PARAMS_COUNT = 1;

	internal static Level Parse( string levelString, ParserConfiguration parserConfiguration ) {
		var parserConfigExP = parserConfiguration.ExtendedParamPosition;
		// The separator is turned into a string so the string overload of Split is used.
		var parts = levelString.Split( $"{parserConfiguration.SeparatorConfig.AccessLevelItemSep}" ).AsSpan();
		var extendedParamsDict = new Dictionary<string, string>();

		// The length check applies only when extended parameters are configured. Extended field i
		// sits at index 1 + i, right after the id.
		if ( parserConfigExP.Any() ) {
			if ( parts.Length < parserConfigExP.Count + DEFAULT_PARAMS_COUNT ) {
				return null;
			}

			foreach ( var ( i, param ) in parserConfigExP ) {
				extendedParamsDict[ param.Id ] = parts[ DEFAULT_PARAMS_COUNT + i ];
			}
		}

		IEnumerable<AccessPoint> aps = Array.Empty<AccessPoint>();

		// Access points follow the extended fields in groups of six. The second field of a group
		// is passed to AccessPoint before the first, the third field is the time zone, and the
		// last three are flags that are true only when they equal "1". For example, with two
		// extended fields the groups start at indices 3, 9 and so on.
		for ( var i = parserConfigExP.Count + DEFAULT_PARAMS_COUNT; i < parts.Length; i += 6 ) {
			var timeZone = getTimeZone( parts[ i + 2 ] );

			// An access point whose time-zone field is blank or non-numeric (apart from "-" and
			// "*") is dropped.
			if ( timeZone != UNDEFINED ) {
				aps = aps.Append( new AccessPoint( parts[ i + 1 ], parts[ i ], timeZone, parts[ i + 3 ] == "1", parts[ i + 4 ] == "1", parts[ i + 5 ] == "1" ) );
			}
		}

		int.TryParse( parts[ 0 ], out var id );

		// The level name comes from an extended parameter with id "name", and is empty if none is
		// configured.
		return new Level( id, extendedParamsDict.TryGetValue( "name", out var levelName ) ? levelName : "", aps.ToArray(), extendedParamsDict );
	}

	internal static Level Parse( Msg sprMessage, ParserConfiguration parserConfiguration ) {
		// The message form walks READER.*.{i} parameters from 0 up to READER.reader_id.count.
		var readerIdCount = sprMessage.GetParamAsInt32( "READER.reader_id.count" );
		IEnumerable<AccessPoint> aps = Array.Empty<AccessPoint>();

		for ( var i = 0; i < readerIdCount; i++ ) {
			var readerType = sprMessage.GetParam( $"READER.reader_type.{i}" );
			// Entries without a reader type are skipped.
			if ( string.IsNullOrWhiteSpace( readerType ) ) {
				continue;
			}

			var timeZoneStr = sprMessage.GetParam( $"READER.time_zone.{i}" );
			// Unlike getTimeZone, here an empty value means NEVER rather than UNDEFINED, so every
			// remaining entry gets an access point.
			var timeZone = timeZoneStr switch {
				               "" or "-" => NEVER,
				               "*" => ALWAYS,
				               _ => sprMessage.GetParamAsInt32( $"READER.time_zone.{i}" )
			               };

			// In this form arm and disarm are true when the value is "*", while the download flag
			// still uses "1".
			aps = aps.Append( new AccessPoint( sprMessage.GetParam( $"READER.reader_id.{i}" ), readerType, timeZone, sprMessage.GetParam( $"READER.arm.{i}" ) == "*", sprMessage.GetParam( $"READER.disarm.{i}" ) == "*", sprMessage.GetParam( $"READER.not_download_cards.{i}" ) == "1" ) );
		}

		var extendedParamsDict = new Dictionary<string, string>();

		foreach ( var ( i, param ) in parserConfiguration.ExtendedParamPosition ) {
			extendedParamsDict[ param.Id ] = sprMessage.GetParam( param.Id );
		}

		var levelName = sprMessage.GetParam( "name" );


		// A missing or non-numeric level index becomes 0.
		int.TryParse( sprMessage.GetParam( "level" ), out var levelIndex );

		return new Level( levelIndex, levelName, aps.ToArray(), extendedParamsDict );
	}



	/// <summary>
	/// Maps empty to UNDEFINED, "-" to NEVER, "*" to ALWAYS and a number to itself. Any other text
	/// maps to UNDEFINED.
	/// </summary>
	private static int getTimeZone( string timeZoneStr ) {
		if ( string.IsNullOrEmpty( timeZoneStr ) ) {
			return UNDEFINED;
		}

		if ( timeZoneStr == "-" ) {
			return NEVER;
		}

		if ( timeZoneStr == "*" ) {
			return ALWAYS;
		}

		return int.TryParse( timeZoneStr, out var timezone ) ? timezone : UNDEFINED;
	}

}
