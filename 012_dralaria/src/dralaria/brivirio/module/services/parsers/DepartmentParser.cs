/*
 * Builds a Department either from one delimited record or from a message. Both forms copy the
 * configured extended parameters into a dictionary keyed by parameter id.
 */
using DRAREREX.Misc;
using dralaria.primitives.dto.meta;
using System.Collections.Generic;


namespace dralaria.brivirio.module.services.parsers;

using Department = dralaria.brivirio.module.services.Department;


internal static class DepartmentParser {

	private const int DEFAULT_PARAMS_COUNT = 5;

	internal static Department Parse( string depString, ParserConfiguration parserConfiguration ) {
		var partsArray = depString.Split( parserConfiguration.SeparatorConfig.DepartmentItemSep );

		// Records with fewer than five fields yield null. The five fixed fields are id, owner,
		// parent id, name and level id, and the extended fields start at index 5.
		if ( partsArray.Length < DEFAULT_PARAMS_COUNT ) {
			return null;
		}

		var parentOwner = partsArray[ 1 ];
		// When a numeric field fails to parse, TryParse leaves it 0, so bad ids become 0 instead
		// of an error.
		int.TryParse( partsArray[ 2 ], out var parentId );
		var name = partsArray[ 3 ];
		var levelIdStr = partsArray[ 4 ];

		var extendedParamsDict = new Dictionary<string, string>();

		// Each configured extended parameter i is read from field 5 + i. For example, i = 0 reads
		// field 5.
		foreach ( var (i, param) in parserConfiguration.ExtendedParamPosition ) {
			extendedParamsDict[ param.Id ] = partsArray[ DEFAULT_PARAMS_COUNT + i ];
		}

		int.TryParse( partsArray[ 0 ], out var id );

		return new Department( id, parentOwner, parentId, name, levelIdStr, extendedParamsDict );
	}

	/// <summary>
	/// The message form reads fixed values by name and each extended value by its parameter id.
	/// Non-numeric type or department values become 0.
	/// </summary>
	internal static Department Parse( Msg message, ParserConfiguration parserConfiguration ) {
		var departmentName = message.GetParam( "objname" );
		int.TryParse( message.GetParam( "type" ), out var type );
		var owner = message.GetParam( "owner_id" );
		var levelId = message.GetParam( "level_id" );

		var extendedParamsDict = new Dictionary<string, string>();

		foreach ( var ( _, value ) in parserConfiguration.ExtendedParamPosition ) {
			extendedParamsDict[ value.Id ] = message.GetParam( value.Id );
		}

		int.TryParse( message.GetParam( "department" ), out var depId );


		return new Department( depId, departmentName, type, owner, levelId, extendedParamsDict );
	}

}
