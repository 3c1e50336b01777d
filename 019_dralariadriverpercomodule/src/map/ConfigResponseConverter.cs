/*
 * Converts a ConfigOutput into driver units for AutoMapper, using a root IUnit taken from the
 * mapping items. The single-unit form writes the settings onto that root; the pair form builds a
 * new config unit from the root's identity, creates a unit per nested device, attaches each to its
 * parent and yields some of the pairs.
 */
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.utils;
using dralaria.primitives;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using AutoMapper;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.perco.module.map;

public class ConfigResponseConverter : 
    ITypeConverter<ConfigOutput, IEnumerable<(IUnit transportUnit, IUnit unit)>>,
    ITypeConverter<ConfigOutput, IUnit>
{
    /// <summary>
    /// Makes each child uid from its parent's uid, the device type and the parent unit.
    /// </summary>
    private readonly IUidGenerator<IUnit> _uidGenerator;
    private readonly IFactory _unitFactory;
    private readonly IStringLocalizer _localizer;

    public ConfigResponseConverter(
        IUidGenerator<IUnit> uidGenerator,
        IFactory unitFactory,
        IStringLocalizer<ConfigResponseConverter> localizer)
    {
        _uidGenerator = uidGenerator;
        _unitFactory = unitFactory;
        _localizer = localizer;
    }

    /// <summary>
    /// Ignores destination and returns the root itself, so each source key is Set straight into the
    /// caller's unit.
    /// </summary>
    public IUnit Convert(ConfigOutput source, IUnit destination, ResolutionContext context)
    {
        bool result = context.Items.TryGetValue("root", out var root);
        if (!result || root is not IUnit unit)
            throw new CoreException("Root is required", CoreError.SettingInvalind, null);

        foreach (var item in source.Settings)
        {
            unit.Settings.Set(item.Key, item.Value);
        }
        return unit;
    }

    /// <summary>
    /// Runs lazily: the root check, the new unit and every AddChild happen only as the result is
    /// enumerated, so a missing root throws on the first MoveNext and a second enumeration builds a
    /// second tree.
    /// </summary>
    public IEnumerable<(IUnit transportUnit, IUnit unit)> Convert(
        ConfigOutput source, 
        IEnumerable<(IUnit transportUnit, IUnit unit)> destination, 
        ResolutionContext context)
    {
        bool result = context.Items.TryGetValue("root", out var root);
        if (!result || root is not IUnit rootUnit)
            throw new CoreException("Root is required", CoreError.SettingInvalind, null);

        IUnit unit = _unitFactory.CreateUnit(
            rootUnit.Uid,
            rootUnit.InternalType,
            rootUnit.Name,
            UnitType.Config,
            _unitFactory.CreateSettings(source.Settings));

        foreach (var child in fillChildren(unit, source.InternalConfiguration))
        {
            var (transportUnit, chUnit) = child;

            // Attachment is post-order: for R holding A holding B, B joins A before A joins R.
            // Pairs whose parent is not a config unit are attached but not yielded.
            transportUnit.AddChild(chUnit.Uid, chUnit);

            if (transportUnit.Type == UnitType.Config)
            {
                yield return child;
            }
        }
    }

    private IUnit createUnit(
        IUnit unit,
        DeviceOutput internalDevice)
    {
        string uid = _uidGenerator.CreateId(unit.Uid, internalDevice.DeviceType, unit);

        string baseName = _localizer.GetUnitLocalization(internalDevice.DeviceType);
        // Pad inputs and outputs get baseName plus their localized "function" setting in
        // parentheses; a reader gets localized "in" when direction is "0", else "out"; other types
        // get an empty name.
        string extraName = internalDevice.DeviceType switch
        {
            DeviceObjects.PAD_SYS_INPUT or
            DeviceObjects.PAD_INPUT or
            DeviceObjects.PAD_OUTPUT or
            DeviceObjects.PAD_SYS_OUTPUT
                => $"{baseName} ({_localizer.GetString((string)(internalDevice.Settings["function"]?.ToString() ?? ""))})",
            DeviceObjects.READER
                => $"{baseName} ({(internalDevice.Settings["direction"].ToString() == "0" ? _localizer["in"] : _localizer["out"])})",
            _ => ""
        };
        return _unitFactory.CreateUnit(
            DeviceObjects.DEVICE, 
            uid,
            extraName,
            internalDevice.DeviceType,
            _unitFactory.CreateSettings(internalDevice.Settings));
    }

    private IEnumerable<(IUnit transportUnit, IUnit unit)> fillChildren(
        IUnit unit,
        IEnumerable<DeviceOutput> internalDevices)
    {
        foreach (var internalDevice in internalDevices)
        {
            IUnit child = createUnit(unit, internalDevice);
            // Recursion yields a device's descendants before its own pair; an empty list yields
            // nothing, and each nesting level adds one iterator.
            foreach (var (transportUnit, chUnit) in fillChildren(child, internalDevice.Children))
            {
                yield return (transportUnit, chUnit);
            }
            yield return (unit, child);
        }
    }
}
