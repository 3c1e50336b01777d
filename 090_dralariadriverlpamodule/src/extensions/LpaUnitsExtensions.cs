using System.IO;
using dralaria.driver.lpa.module.exceptions;
using dralaria.primitives.dto.meta;
using dralaria.primitives.poco.interfaces;
using dralaria.lib.driver.abstraction;
using dralaria.driver.lpa.module.api;
using Reaction = dralaria.primitives.dto.meta.Reaction;

namespace dralaria.driver.lpa.module.extensions;

/// <summary>
/// Extension for units
/// </summary>
public static class LpaUnitsExtensions
{
    #region Public methods

    /// <summary>
    /// Get unit with with LPA object id
    /// </summary>
    /// <param name="root">Root node</param>
    /// <param name="lpaObjectId">LPA object id</param>
    /// <returns>Unit or null if unit not found</returns>
    /// <exception cref="UnitNotFoundException">Thrown when unit not found</exception>
    public static IUnit? GetUnitByLpaObjectId(this RootNode<ILpaApi> root, string lpaObjectId)
    {
        // Checks before searching, so an empty id never matches units whose setting defaults to an
        // empty string.
        if (string.IsNullOrEmpty(lpaObjectId))
            throw new UnitNotFoundException(lpaObjectId);
        
        // Returns the first node whose stored object id equals the given id exactly, or null when
        // none does.
        return root.GetNode(node
            => node.Settings.Get("param_lpa_object_id", string.Empty) == lpaObjectId);
    }

    /// <summary>
    /// Update unit settings from settings dictionary 
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="settings">New settings</param>
    public static void Update(this IUnit unit, Dictionary<string, object> settings)
    {
        // Keys are written one by one and existing values are overwritten; keys absent from the
        // dictionary keep their old values.
        foreach (var key in settings.Keys)
            unit.Settings.Set(key, settings[key]);
    }
    
    /// <summary>
    /// Get play media react with input params. 
    /// If find react with empty streams, internal param 'act_param_media_files' will set up. 
    /// If function doesn`t find react with empty streams and/or source id, null value will return. 
    /// </summary>
    /// <param name="unit">Unit data</param>
    /// <param name="files">Audio files info</param>
    /// <returns>React with params or null</returns>
    public static Reaction? GetPlayMediaReactWithParams( 
        this Unit unit, 
        IEnumerable<string> files)
    {
        var reaction = unit.Actions.FirstOrDefault(a => a.Id == "ACT_PLAY_MEDIA_FILE");
        if (reaction == default)
            return null;
            
        var param = reaction.Input.FirstOrDefault(p => p.Id == "act_param_media_files");
        if (param == default)
            return null;
        
        // Each choice shows the name without extension and stores the full path, so
        // "C:\a\alarm.wav" appears as "alarm".
        var enumsArr = files
                .Select(f => new EnumerationItem(Path.GetFileNameWithoutExtension(f), f))
                .ToArray();
        // The first file is the default choice; with no files, FirstOrDefault yields the default
        // item and its Name is read from it.
        param = param with { EnumConstraint = new EnumerationConstraint(enumsArr, enumsArr.FirstOrDefault().Name) };
        
        // The rebuilt media parameter is appended, so it always ends up last in the input list.
        var parameters = reaction
            .Input
            .Where(p => p.Id != "act_param_media_files")
            .Append(param)
            .ToArray();

        var newReaction = 
            new Reaction(reaction.Id, reaction.Name, parameters, reaction.Output);
        return newReaction;
    }


    /// <summary>
    /// Update unit reaction
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="react">React</param>
    /// <returns>Changed unit</returns>
    public static Unit UpdateUnitReact(this Unit unit, Reaction react)
    {
        // Replaces any action with the same id and appends the new one last; the unit is copied,
        // not changed in place.
        var reactions = unit.Actions
            .Where(r => r.Id != react.Id)
            .Append(react)
            .ToArray();
        return unit with { Actions = reactions };
    }
    #endregion 
}
