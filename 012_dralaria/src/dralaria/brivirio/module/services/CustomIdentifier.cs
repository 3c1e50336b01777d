/*
 * Parses custom identifiers either from delimited strings or from message parameters. A caller
 * first runs TryParseTypeAndParamNames on a header to get the type and the ordered names of the
 * extra parameters. It then passes those names to Parse for each record. Each record yields Id,
 * UserId and Name, plus one value per name in ExtendedParams.
 */
namespace dralaria.brivirio.module.services;

public class CustomIdentifier
{
	public readonly string Type;
	public readonly string Id, Name, UserId;
	public IReadOnlyDictionary<string, string> ExtendedParams { get; private set; }

	/// <summary>
	/// Number of fixed fields at the start of a record: Id, UserId and Name, in that order.
	/// </summary>
	static readonly int DEFAULT_PARAMS_COUNT = 3;

	private CustomIdentifier(string coreType, string coreId, string userId, string name)
	{
		Type = coreType;
		Id = coreId;
		UserId = userId;
		Name = name;
	}

	public string TypeIDKey { get => string.Format(SprParser.CII_TYPE_ID_FMT, Type, Id); }

	public static bool TryParseTypeAndParamNames(string data, out string ciiType, out IReadOnlyList<string> paramNames)
	{
		ciiType = string.Empty;
		paramNames = null;

		if (string.IsNullOrWhiteSpace(data))
		{
			return false;
		}

		// tuple delimiter
		var typeAndParams = data.Split(SeparatorConfig.CII_TYPE_DELIM);
		// The header must split into exactly two parts (3 - 1), the type and then the parameter
		// names; "t\x0001a\x0002b" gives type "t" and names a and b.
		if (typeAndParams.Length != DEFAULT_PARAMS_COUNT - 1)
		{
			return false;
		}

		ciiType = typeAndParams.First();
		if (string.IsNullOrWhiteSpace(ciiType))
		{
			return false;
		}

		//param types
		paramNames = typeAndParams[1].Split(SeparatorConfig.CII_PARAM_NAME_DELIM).ToList();
		// An empty names part splits into one empty name, so a header with no extra names also
		// fails here.
		if (paramNames.Any(p => string.IsNullOrWhiteSpace(p))
			|| paramNames.Distinct().Count() != paramNames.Count)
		{
			return false;
		}

		return true;
	}

	public static CustomIdentifier Parse(string coreType, IReadOnlyList<string> paramNames, string data)
	{
		var settings = data.Split(SeparatorConfig.CII_PARAM_DELIM);
		// With two names a record needs 5 fields, and fields 3 and 4 become the values for names 0
		// and 1; only the first three fields must be non-blank.
		if (settings.Length != paramNames.Count + DEFAULT_PARAMS_COUNT || settings.Take(3).Any(s => string.IsNullOrWhiteSpace(s)))
		{
			return null;
		}

		return new CustomIdentifier(coreType, settings[0], settings[1], settings[2])
		{
			ExtendedParams = Enumerable.Range(0, paramNames.Count).ToDictionary(k => paramNames[k], v => settings[v + DEFAULT_PARAMS_COUNT])
		};
	}

	public static CustomIdentifier Parse(DRAREREX.Misc.Msg message, IReadOnlyList<string> paramNames)
	{
		var type = message.GetParam("objtype");
		var id = message.GetParam("objid");
		var name = message.GetParam("objname");
		// The parent_id parameter fills UserId, and duplicate entries in paramNames make
		// ToDictionary throw.
		var parentId = message.GetParam("parent_id");

		if (string.IsNullOrWhiteSpace(type)
			|| string.IsNullOrWhiteSpace(id)
			|| string.IsNullOrWhiteSpace(name)
			|| string.IsNullOrWhiteSpace(parentId))
		{
			return null;
		}

		return new CustomIdentifier(type, id, parentId, name)
		{
			ExtendedParams = paramNames.ToDictionary(k => k, v => message.GetParam(v))
		};
	}
}
