/*
 * Holds an identifier made of a type, an id, a name, a user id and a set of named extra
 * parameters, built either from a delimited string or from a message. TryParseTypeAndParamNames
 * first splits a header into the type and the ordered list of parameter names. Both Parse
 * overloads then take that list. The string overload maps the names to trailing fields by
 * position, and the message overload looks each name up as a message parameter. Both return null
 * rather than throwing when a required field is blank or the field count is wrong.
 */
using System.Linq;
using System.Collections.Generic;
using DRAREREX.Misc;
using System;


namespace dralaria.brivirio.module.services.models;

public class CustomIdentifier {
	public string Type { get; init; }
	public string Id { get; init; }
	public string Name { get; init; }
	public string UserId { get; init; }
	public IReadOnlyDictionary<string, string> ExtendedParams { get; private set; }

	private CustomIdentifier( string coreType, string coreId, string userId, string name ) {
		Type = coreType;
		Id = coreId;
		UserId = userId;
		Name = name;
		ExtendedParams = new Dictionary<string, string>();
	}

	/// <summary>
	/// Joins Type and Id through the SprParser format string and yields one key per type/id pair.
	/// </summary>
	public string TypeIDKey =>
		string.Format( SprParser.CII_TYPE_ID_FMT, Type, Id );


    /// <summary>
    /// Counts the fixed leading fields in the string form of Parse, in this order: id, user id,
    /// name. Extended parameter values follow them.
    /// </summary>
    private static readonly int DEFAULT_PARAMS_COUNT = 3;

    public static bool TryParseTypeAndParamNames( string data, out string ciiType, out IReadOnlyList<string> paramNames ) {
        ciiType = string.Empty;
        paramNames = null;

        if ( string.IsNullOrWhiteSpace( data ) ) {
            return false;
        }

        var parts = data.Split( SeparatorConfig.CII_TYPE_DELIM );
        // The header must split into exactly two pieces, the type and the parameter-name list, so
        // an extra type delimiter rejects it.
        if ( parts.Length != 2 ) {
            return false;
        }

        ciiType = parts.First();
        if ( string.IsNullOrWhiteSpace( ciiType ) ) {
            return false;
        }

        paramNames = parts[ 1 ].Split( SeparatorConfig.CII_PARAM_NAME_DELIM ).ToList();
        // Duplicate names are rejected because Parse later turns the names into dictionary keys.
        if ( paramNames.Any( p => string.IsNullOrWhiteSpace( p ) ) || paramNames.Distinct().Count() != paramNames.Count ) {
            return false;
        }

        return true;
    }

    internal static CustomIdentifier Parse( string coreType, IReadOnlyList<string> paramNames, string data ) {

        var settings = data.Split( SeparatorConfig.CII_PARAM_DELIM );
        // The data must contain exactly one field per parameter name plus the three fixed ones.
        // For example, two names need exactly five fields.
        if ( settings.Length != paramNames.Count() + DEFAULT_PARAMS_COUNT ) {
            return null;
        }

        // Only the three fixed fields must be non-blank, so extended values may be empty.
        if ( settings.Take( DEFAULT_PARAMS_COUNT ).Any( s => string.IsNullOrWhiteSpace( s ) ) ) {
            return null;
        }

        // Field 1 becomes UserId and field 2 becomes Name. Extended values are paired with names
        // by index. With names [a, b] and fields [7, u1, Gate, x, y], this gives Id 7, UserId u1,
        // Name Gate and {a: x, b: y}.
        return new CustomIdentifier( coreType, settings[ 0 ], settings[ 1 ], settings[ 2 ] ) {
            ExtendedParams = Enumerable.Range( 0, paramNames.Count ).ToDictionary( k => paramNames[ k ], v => settings[ v + DEFAULT_PARAMS_COUNT ] )
        };
    }

    internal static CustomIdentifier Parse( Msg message, IReadOnlyList<string> paramNames ) {
        var objType = message.GetParam( "objtype" );
        var objId = message.GetParam( "objid" );
        var objName = message.GetParam( "objname" );
        var parentId = message.GetParam( "parent_id" );

        if ( string.IsNullOrWhiteSpace( objType ) || string.IsNullOrWhiteSpace( objId ) || string.IsNullOrWhiteSpace( objName ) || string.IsNullOrWhiteSpace( parentId ) ) {
            return null;
        }

        // The message's parent_id becomes UserId. Extended values are looked up by parameter name
        // and are not checked for blank values.
        return new CustomIdentifier( objType, objId, parentId, objName ) {
            ExtendedParams = paramNames.ToDictionary( k => k, v => message.GetParam( v ) )
        };
    }
}
