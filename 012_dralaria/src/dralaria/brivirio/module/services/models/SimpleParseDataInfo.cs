/*
 * Reads from a message the count of extended fields for a record, stored under
 * "<base>_ex_params_count".
 */
using DRAREREX.Misc;
using System;


namespace dralaria.brivirio.module.services.models;

public readonly struct SimpleParseDataInfo {

	public int ExParamsCount { get; }

	private SimpleParseDataInfo( int exParamsCount ) {
		ExParamsCount = exParamsCount;
	}

	public static SimpleParseDataInfo GetInfoFromMessage( Msg message, string baseParamName ) {

		var exParamsParamName = $"{baseParamName}_ex_params_count";

		// A missing count parameter throws ArgumentException instead of defaulting to zero.
		if ( !message.IsExists( exParamsParamName ) ) {
			throw new ArgumentException( "MDL parser version too old!" );
		}

		return new SimpleParseDataInfo( message.GetParamAsInt32( exParamsParamName ) );
	}
}
