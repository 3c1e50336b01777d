/*
 * Reads from a message the counts of fixed and extended fields for a department record, using
 * names built from a base name. For example, base "dep" reads "dep_params_count" and
 * "dep_ex_params_count".
 */
using DRAREREX.Misc;
using System;


namespace dralaria.brivirio.module.services.models;

public readonly struct DepartmentDataInfo {

	public int ParamsCount { get; }
	public int ExParamsCount { get; }

	private DepartmentDataInfo( int paramsCount, int exParamsCount ) {
		ParamsCount = paramsCount;
		ExParamsCount = exParamsCount;
	}

	public static DepartmentDataInfo GetInfoFromMessage( Msg message, string baseParamName ) {

		var paramsParamName = $"{baseParamName}_params_count";

		// Only the fixed-count parameter is checked for presence, and a missing one throws
		// ArgumentException.
		if ( !message.IsExists( paramsParamName ) ) {
			throw new ArgumentException( "MDL parser version too old!" );
		}

		var exParamsParamName = $"{baseParamName}_ex_params_count";
		return new DepartmentDataInfo( message.GetParamAsInt32( paramsParamName ),
									   message.GetParamAsInt32( exParamsParamName ) );
	}
}
