/*
 * Copies, re-owns and reconciles trees of units, building every non-root unit through mediator
 * requests. Cloning copies each unit's settings into a fresh IxrarenSettings, rebuilds the unit
 * with its uid unchanged, and then recurses over its children. UpdateTree walks a unit tree
 * depth-first and yields one TreeUpdate per unit. Each unit is either matched to an existing unit
 * in rootClone by its unique-constraint values, or rebuilt under its parent's uid. FindUnique and
 * FindSameUnique pick the scope a constraint applies to and search it with CompareUniques, which
 * checks parameter values recursively through nested property groups.
 */
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.services.impl.mediator;
using dralaria.primitives.consts;
using dralaria.primitives.dto.meta;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.service.interfaces;
using MediatR;
using System.Collections;
using System.Collections.Concurrent;
using UnitDto = dralaria.primitives.dto.meta.Unit;

namespace dralaria.lib.driver.@extension;

internal static class TreeExtensions
{
    /// <summary>
    /// Clones one unit without its children, keeping its uid. The clone gets its own settings
    /// container, filled key by key with whatever Get returns for each name.
    /// </summary>
    internal static async ValueTask<IUnit> CloneUnit(this IUnit unit, string serviceOwner, IMediator mediator)
    {
        var cloneSettings = new IxrarenSettings<object>();
        foreach (var key in unit.Settings.Names)
            cloneSettings.Set(key, unit.Settings.Get(key));
        try
        {
            return await constructUnit(mediator, serviceOwner, unit.InternalType, unit.Name, cloneSettings, unit.Uid);
        }
        catch
        {
            // Construction failure is tolerated only for units already marked NOT_AVAILABLE; those
            // are rebuilt as a plain IxrarenUnit that keeps uid, type and copied settings.
            if (unit.Type != UnitType.NOT_AVAILABLE) throw;
            return new IxrarenUnit(unit.Uid, unit.InternalType, unit.Name, UnitType.NOT_AVAILABLE, cloneSettings);
        }
    }

    /// <summary>
    /// Builds the parent clone first, then clones each child's whole subtree and attaches it under
    /// the child's uid, so the copy is made depth-first.
    /// </summary>
    internal static async ValueTask<IUnit> CloneBranch(
        this IUnit unit, string serviceOwner, IMediator mediator
        )
    {
        IUnit clone = await unit.CloneUnit(serviceOwner, mediator);
        foreach (var x in unit.GetChildren())
        {
            var branch = await x.CloneBranch(serviceOwner, mediator);
            clone.AddChild(branch.Uid, branch);
        }
        return clone;
    }

    /// <summary>
    /// Root nodes are built with their constructor rather than through the mediator. The clone
    /// shares the source's DataBus, uid and type, and SetupApi is awaited with the source's
    /// DeviceLogic before the clone is returned.
    /// </summary>
    internal static async Task<RootNode<T>> CloneRoot<T>(this RootNode<T> root)
        where T : IDisposable
    {
        var nSettings = new IxrarenSettings<object>();
        foreach (var key in root.Settings.Names)
            nSettings.Set(key, root.Settings.Get(key));
        var clone = new RootNode<T>(root.DataBus, root.Uid, root.Name, root.InternalType, nSettings, root.Type);
        await clone.SetupApi(root.DeviceLogic);
        return clone;
    }

    /// <summary>
    /// Same walk as the unit overload, except that the top node comes from CloneRoot and each child
    /// subtree is cloned through the mediator.
    /// </summary>
    internal static async Task<RootNode<T>> CloneBranch<T>(
        this RootNode<T> root, string serviceOwner, IMediator mediator
        )
        where T : IDisposable
    {
        var clone = await root.CloneRoot();

        foreach (IUnit x in root.GetChildren())
        {
            var branch = await x.CloneBranch(serviceOwner, mediator);
            clone.AddChild(branch.Uid, branch);
        }

        return clone;
    }

    /// <summary>
    /// Yields the update for this unit before the updates for its children, and each child recurses
    /// with this result as its parent update. The unit is treated as cached only when the parent
    /// was cached, a unique match exists in rootClone, that match has a parent there, and the
    /// match's parent settings satisfy the parent DTO's unique values. Otherwise the unit is
    /// re-owned and cloned as a fresh, non-cached entry.
    /// </summary>
    internal static async IAsyncEnumerable<TreeUpdate> UpdateTree<T>(this RootNode<T> root, IUnit rootClone, string owner, IUnit unit, TreeUpdate parentUpdate, IDeviceController device, IMediator mediator, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
        where T : IDisposable
    {
        UnitDto unitDto = await mediator.Send(new GenericRequest<IUnit, string, bool, UnitDto>(unit, device.AsmName, false), token);
        string prevUid = unit.Uid;
        // The match's parent is looked up in rootClone, so the cached test below compares against
        // the parent the match had in that tree.
        var uniqueUnit = await rootClone.FindUnique(root, unitDto, device, mediator, token, parentUpdate);

        var prevSameUnique = uniqueUnit is not null ? rootClone.GetParent(uniqueUnit.Uid) : null;

        TreeUpdate result;

        // If the parent was not cached, this branch is always taken, so every descendant of a
        // non-cached unit is also non-cached.
        if (!parentUpdate.IsCached || uniqueUnit is null || prevSameUnique is null || !parentUpdate.UnitDto.Properties.CompareUniques(prevSameUnique.Settings))
        {
            // When the parent's old uid differs from the expected owner, the whole subtree is
            // rebuilt under that uid, and the DTO is fetched again because the unit object has
            // changed.
            if (parentUpdate.OldUnit.Uid != owner)
            {
                unit = await unit.AssignNewOwnerForced(parentUpdate.OldUnit.Uid, device.ServiceOwner, mediator, token);

                unitDto = await mediator.Send(new GenericRequest<IUnit, string, bool, UnitDto>(unit, device.AsmName, false), token);
            }
            // A uid that already exists in root would collide, so a free uid is requested under
            // the parent and the DTO is refreshed once more.
            if (root.GetNode(unit.Uid) is not null)
            {
                unit = await root.AssignNewOwner(parentUpdate.IsCached ? parentUpdate.OldUnit.Uid : parentUpdate.Unit.Uid, unit, device.ServiceOwner, mediator, token);

                unitDto = await mediator.Send(new GenericRequest<IUnit, string, bool, UnitDto>(unit, device.AsmName, false), token);
            }
            // Settings derived from the DTO properties are merged into the unit before cloning, so
            // the clone carries them.
            unit.Settings.MergeSettings(unitDto.Properties.CreateSettings());
            var clone = await unit.CloneUnit(device.ServiceOwner, mediator);
            result = new TreeUpdate(false, prevUid, owner, clone, clone, unitDto);
        }
        else
        {
            // The matched unit is cloned, then overlaid with this unit's settings, and its DTO is
            // requested again for the result.
            uniqueUnit = await uniqueUnit.CloneUnit(device.ServiceOwner, mediator);
            uniqueUnit.Settings.MergeSettings(unit.Settings);

            result = new TreeUpdate(true, prevUid, owner, await unit.CloneUnit(device.ServiceOwner, mediator), uniqueUnit, await mediator.Send(new GenericRequest<IUnit, string, bool, UnitDto>(uniqueUnit, device.AsmName, false), token));
        }

        yield return result;

        foreach (var x in unit.GetChildren())
        {
            // Children pass result.Unit.Uid as their owner, so they attach under whichever uid was
            // chosen above.
            await foreach (var update in root.UpdateTree(rootClone, result.Unit.Uid, x, result, device, mediator, token))
                yield return update;
        }

        // A cached unit whose DTO offers the download_config_from_device reset operation also
        // emits cached updates for every child of its old counterpart in rootClone. These come
        // after the updates from the unit's own children.
        if (result.IsCached && result.UnitDto.ResetOperations.Any(x => x.Id == "download_config_from_device"))
            foreach (var x in rootClone.GetNode(result.OldUnit.Uid)?.GetChildren() ?? Array.Empty<IUnit>())
            {
                unitDto = await mediator.Send(new GenericRequest<IUnit, string, bool, UnitDto>(x, device.AsmName, false), token);
                yield return new TreeUpdate(true, x.Uid, result.OldUnit.Uid, x, x, unitDto);
            }
    }

    /// <summary>
    /// The new uid is newOwner, a slash, and the last segment of the old uid: "a/b/c" moved to
    /// "x/y" becomes "x/y/c". No check is made that this uid is free, and children are re-rooted
    /// the same way under it.
    /// </summary>
    internal static async Task<IUnit> AssignNewOwnerForced(this IUnit unit, string newOwner, string serviceOwner, IMediator mediator, CancellationToken token)
    {
        var postfix = unit.GetPostfix();
        var correctedUnit = await constructUnit(mediator, serviceOwner, unit.InternalType, unit.Name, unit.Settings, $"{newOwner}/{postfix}");
        foreach (var x in unit.GetChildren())
        {
            var updatedOwner = await AssignNewOwnerForced(x, correctedUnit.Uid, serviceOwner, mediator, token);
            correctedUnit.AddChild(updatedOwner.Uid, updatedOwner);
        }
        return correctedUnit;
    }

    /// <summary>
    /// Only the top unit gets a freshly allocated uid under newOwner, using root as the context for
    /// the lookup. Its descendants keep their last uid segments through AssignNewOwnerForced.
    /// </summary>
    internal static async Task<IUnit> AssignNewOwner(this IUnit root, string newOwner, IUnit unit, string serviceOwner, IMediator mediator, CancellationToken token)
    {
        var correctedUnit = await mediator.ConstructUnit(serviceOwner, newOwner, unit.InternalType, unit.Name, unit.Settings, root);
        foreach (var x in unit.GetChildren())
        {
            var updatedOwner = await AssignNewOwnerForced(x, correctedUnit.Uid, serviceOwner, mediator, token);
            correctedUnit.AddChild(updatedOwner.Uid, updatedOwner);
        }
        return correctedUnit;
    }

    /// <summary>
    /// The two overloads differ only in the settings type, an ISettings or a plain dictionary,
    /// which is passed through to the matching construct request.
    /// </summary>
    internal static async ValueTask<IUnit> ConstructUnit(this IMediator mediator,
        string serviceOwner, string parentUid, string internalType, string name, ISettings settings, IUnit rootNode)
    {
        string uid = await mediator.GetFreeUid(parentUid, internalType, rootNode);
        return await constructUnit(mediator, serviceOwner, internalType, name, settings, uid);
    }

    internal static async ValueTask<IUnit> ConstructUnit(this IMediator mediator,
        string serviceOwner, string parentUid, string internalType, string name, IDictionary<string, object?> settings, IUnit rootNode)
    {
        string uid = await mediator.GetFreeUid(parentUid, internalType, rootNode);
        return await constructUnit(mediator, serviceOwner, internalType, name, settings, uid);
    }

    /// <summary>
    /// Returns the first node in the tree that has a direct child with this uid. The result is null
    /// when the uid belongs to the tree's top node or is not present.
    /// </summary>
    internal static IUnit? GetParent(this IUnit unit, string uid)
    {
        return unit.GetNode(x => x.GetChild(uid) is not null);
    }

    /// <summary>
    /// Returns the segment after the last slash, for example "a/b/c" gives "c". A uid with no slash
    /// is returned whole.
    /// </summary>
    internal static string GetPostfix(this IUnit unit)
    {
        return unit.Uid.Contains('/')
            ? unit.Uid.Substring(unit.Uid.LastIndexOf('/') + 1)
            : unit.Uid;
    }

    /// <summary>
    /// Uses the first property whose unique constraint is enabled, and an empty Id means none was
    /// found. The scope type is the constraint's InternalType, or rootClone's type when that is
    /// empty. A scope of the root type searches all of rootClone.
    /// </summary>
    internal static async Task<IUnit?> FindUnique(this IUnit rootClone, IUnit root, UnitDto unitDto, IDeviceController device, IMediator mediator, CancellationToken token, TreeUpdate parentUpdate = default)
    {
        var uniqueProperty = unitDto.Properties.SelectManyProperties().FirstOrDefault(x => x.UniqueConstraint.IsEnabled);
        if (string.IsNullOrEmpty(uniqueProperty.Id)) return null;

        var scopeType = !string.IsNullOrEmpty(uniqueProperty.UniqueConstraint.InternalType) ? uniqueProperty.UniqueConstraint.InternalType : rootClone.InternalType;

        IUnit? scope;

        if (scopeType == rootClone.InternalType)
            scope = rootClone;

        else
        {
            // For a uid with a slash, the scope is the first node of the scope type in root that
            // contains the unit's parent uid. A uid without a slash falls back to rootClone.
            scope = (unitDto.Uid.Contains('/'))
                ? root.GetNode(x => x.InternalType == scopeType && x.GetNode(unitDto.Uid.Substring(0, unitDto.Uid.LastIndexOf('/'))) is not null)
                : rootClone;

            // When root has no such node, a cached parent of the scope type serves as the scope,
            // preferring its copy in rootClone.
            if (scope is null && parentUpdate.IsCached && parentUpdate.OldUnit.InternalType == scopeType)
                scope = rootClone.GetNode(parentUpdate.OldUnit.Uid) ?? parentUpdate.OldUnit;

            if (scope is null) return null;

            // A scope taken from root is mapped into rootClone by finding a node of the same type
            // whose settings match the scope's unique values.
            if (scope != parentUpdate.OldUnit)
            {
                var scopeDto = await mediator.Send(new GenericRequest<IUnit, string, bool, UnitDto>(scope, device.AsmName, false), token);
                scope = rootClone.GetNode(x => x.InternalType == scopeDto.InternalType && scopeDto.Properties.CompareUniques(x.Settings));
            }
        }
        return scope?.GetNode(x => x.InternalType == unitDto.InternalType && unitDto.Properties.CompareUniques(x.Settings));
    }

    /// <summary>
    /// The scope is the node of the scope type that contains the owner uid. The search skips the
    /// unit itself and the scope node, and also accepts types listed in the constraint's
    /// ValueProperties.
    /// </summary>
    internal static IUnit? FindSameUnique(this IUnit root, string owner, UnitDto unitDto)
    {
        var uniqueProperty = unitDto.Properties.SelectManyProperties().FirstOrDefault(x => x.UniqueConstraint.IsEnabled);
        if (string.IsNullOrEmpty(uniqueProperty.Id)) return null;

        var scopeType = !string.IsNullOrEmpty(uniqueProperty.UniqueConstraint.InternalType) ? uniqueProperty.UniqueConstraint.InternalType : root.InternalType;

        var scope = root.GetNode(x => x.InternalType == scopeType && x.GetNode(owner) is not null);

        if (scope is null) return null;

        Predicate<IUnit> share = x => (uniqueProperty.UniqueConstraint.ValueProperties ?? Array.Empty<string>()).Contains(x.InternalType) || x.InternalType == unitDto.InternalType;

        return scope.GetNode(x => x.Uid != unitDto.Uid && x.Uid != scope.Uid && share(x) && unitDto.Properties.CompareUniques(x.Settings));
    }

    /// <summary>
    /// Every parameter must match, so an empty array returns true. Parameters whose constraint is
    /// disabled pass unless they hold a nested group, which is always compared recursively.
    /// </summary>
    internal static bool CompareUniques(this Param[] @params, ISettings settings)
    {
        foreach (var param in @params)
        {
            var value = settings.Get(param.Id);

            // If the stored value is a settings object and the parameter has a group, the group is
            // compared against it. If the stored value is a Param with a group, the group is
            // compared against that entry read as ISettings. Otherwise a null value fails an
            // enabled constraint.
            bool res = value is ISettings sett && param.ValuePropertiesGroup is not null
                ? param.ValuePropertiesGroup.CompareUniques(sett)
                : value is Param p && p.ValuePropertiesGroup is not null && param.ValuePropertiesGroup is not null
                    ? param.ValuePropertiesGroup.CompareUniques(settings.Get<ISettings>(param.Id))
                    : !param.UniqueConstraint.IsEnabled
                        || (value is Param v
                            ? compare(param.ToValue(), v.ToValue())
                            : value is not null && compare(param.ToValue(), value));

            if (!res) return false;
        }
        return true;
    }

    /// <summary>
    /// Numbers and bools match only when both values have the same runtime type, so int 1 against
    /// long 1 is false. Any other type falls back to comparing ToString results, so the string "5"
    /// equals the decimal 5.
    /// </summary>
    private static bool compare(object obj1, object obj2)
    {
        return obj1 is bool valBool1
            ? obj2 is bool valBool2 && valBool1 == valBool2
            : obj1 is byte valByte1
                ? obj2 is byte valByte2 && valByte1 == valByte2
                : obj1 is short valShort1
                    ? obj2 is short valShort2 && valShort1 == valShort2
                    : obj1 is ushort valUShort1
                        ? obj2 is ushort valUShort2 && valUShort1 == valUShort2
                        : obj1 is int valInt1
                            ? obj2 is int valInt2 && valInt1 == valInt2
                            : obj1 is long valLong1
                                ? obj2 is long valLong2 && valLong1 == valLong2
                                : obj1 is ulong valULong1
                                    ? obj2 is ulong valULong2 && valULong1 == valULong2
                                    : obj1 is float valFloat1
                                        ? obj2 is float valFloat2 && valFloat1 == valFloat2
                                        : obj1 is double valDouble1
                                            ? obj2 is double valDouble2 && valDouble1 == valDouble2
                                            : obj1.ToString() == obj2.ToString();
    }

    /// <summary>
    /// Sends the tree, the parent uid and the type, and awaits a uid string from the mediator.
    /// </summary>
    internal static async Task<string> GetFreeUid(this IMediator mediator,
        string parentUid, string internalType, IUnit rootNode)
    {
        return await mediator.Send(new GenericRequest<IUnit, string, string, string> { item1 = rootNode, item2 = parentUid, item3 = internalType });
    }

    /// <summary>
    /// The request fields are ordered serviceOwner, internalType, uid, name and settings, and the
    /// response is the constructed unit.
    /// </summary>
    private static async ValueTask<IUnit> constructUnit(IMediator mediator,
        string serviceOwner, string internalType, string name, ISettings settings, string uid)
    {
        return await mediator.Send(new GenericRequest<string, string, string, string, ISettings, IUnit>()
        {
            item1 = serviceOwner,
            item2 = internalType,
            item3 = uid,
            item4 = name,
            item5 = settings
        });
    }

    private static async ValueTask<IUnit> constructUnit(IMediator mediator,
    string serviceOwner, string internalType, string name, IDictionary<string, object?> settings, string uid)
    {
        return await mediator.Send(new GenericRequest<string, string, string, string, IDictionary<string, object?>, IUnit>()
        {
            item1 = serviceOwner,
            item2 = internalType,
            item3 = uid,
            item4 = name,
            item5 = settings
        });
    }
}
