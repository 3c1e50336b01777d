/*
 * Finds units under the root node by serial number, child index and internal type, and adds small
 * helpers for settings and SDK client errors. Each lookup hands root.GetNode a predicate that
 * compares the unit's "param_serial" setting, with default -1, against the serial. Type checks
 * based on fixed InternalType name lists narrow the match. Relays, inputs and outputs must also
 * match "param_child_index".
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Extensions.Localization;
using dralaria.lib.driver.abstraction;
using dralaria.driver.biosmart2.module.api;
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.primitives.poco.interfaces;
using dralaria.boilerplate.data.model;

namespace dralaria.driver.biosmart2.module.extensions;

internal static class UnitsExtensions
{
    internal static IUnit[] GetUnitsOwnPerson(this RootNode<IBiosmartApi> root, Person person)
    {
        var units = root.GetChildren().Where(n => person.IsOwner(n.Uid)).ToArray();
        return units;
    }

    /// <summary>
    /// Matches controllers and their child units alike, because the child lookups show that
    /// children also carry "param_serial". A unit with no serial setting falls back to -1, which
    /// equals no uint serial.
    /// </summary>
    internal static IUnit GetBioSmartObjectBySerialNumber(this RootNode<IBiosmartApi> root, uint serialNumber)
    {
        var unit = root.GetNode(node => node.Settings.Get("param_serial", -1) == serialNumber);
        return unit;
    }

    /// <summary>
    /// Skips every unit whose type marks it as a controller child, so only a non-child unit with
    /// that serial can match.
    /// </summary>
    internal static IUnit GetControllerBySerialNumber(this RootNode<IBiosmartApi> root, uint serialNumber)
    {
        var unit = root.GetNode(node => !isChildOfController(node) && node.Settings.Get("param_serial", -1) == serialNumber);
        return unit;
    }

    internal static IUnit GetReaderBySerialNumber(this RootNode<IBiosmartApi> root, uint serialNumber)
    {
        var unit = root.GetNode(node => isReader(node) && node.Settings.Get("param_serial", -1) == serialNumber);
        return unit;
    }

    /// <summary>
    /// A unit counts as a child if its InternalType appears in any of the reader, input, output or
    /// relay lists. Every other type is treated as not a child.
    /// </summary>
    private static bool isChildOfController(IUnit unit)
    {
        return isInput(unit) || isOutput(unit) || isRelay(unit) || isReader(unit);
    }

    private static bool isReader(IUnit unit)
    {
        var typeNames = new[] {
            "AX_BIOSMART_4_READER",
            "AX_BIOSMART_PROXE_READER",
            "AX_BIOSMART_UNIPASS2_PVWM"
        };

        return typeNames.Contains(unit.InternalType);
    }

    private static bool isOutput(IUnit unit)
    {
        var typeNames = new[] {
            "AX_BIOSMART4_IO_OUTPUT",
            "AX_BIOSMART_PROXE_IO_OUTPUT"
        };

        return typeNames.Contains(unit.InternalType);
    }

    private static bool isInput(IUnit unit)
    {
        var typeNames = new[] {
            "AX_BIOSMART_PROXE_INPUT"
        };

        return typeNames.Contains(unit.InternalType);
    }

    private static bool isRelay(IUnit unit)
    {
        var typeNames = new[] {
            "AX_BIOSMART_PROXE_RELAY"
        };

        return typeNames.Contains(unit.InternalType);
    }

    /// <summary>
    /// Returns the raw resource key text rather than a localized string, and the code is not
    /// padded. For example, LastError 3 gives "[&lt;address&gt;:&lt;port&gt;]. error_code_3".
    /// </summary>
    internal static string GetErrorMessage(this BaseBioSmartSdkClient device, IStringLocalizer localizer)
    {
        var errorCoderResourceName = $"error_code_{device.LastError}";

        return $"[{device.Address}:{device.Port}]. {errorCoderResourceName}";
    }

    /// <summary>
    /// id is compared with "param_child_index", the relay's index under the controller with that
    /// serial. Here and in the input and output lookups, -1 is the default when the setting is
    /// absent.
    /// </summary>
    internal static IUnit GetRelayBySerialNumber(this RootNode<IBiosmartApi> root, uint serial, int id)
    {
        var unit = root.GetNode(node => isRelay(node) && node.Settings.Get("param_serial", -1) == serial && node.Settings.Get("param_child_index", -1) == id);
        return unit;
    }

    internal static IUnit GetInputBySerialNumber(this RootNode<IBiosmartApi> root, uint serial, int id)
    {
        var unit = root.GetNode(node => isInput(node) && node.Settings.Get("param_serial", -1) == serial && node.Settings.Get("param_child_index", -1) == id);
        return unit;
    }

    internal static IUnit GetOutputBySerialNumber(this RootNode<IBiosmartApi> root, uint serial, int id)
    {
        var unit = root.GetNode(node => isOutput(node) && node.Settings.Get("param_serial", -1) == serial && node.Settings.Get("param_child_index", -1) == id);
        return unit;
    }

    /// <summary>
    /// Copies each named setting into a new dictionary, and values may be null.
    /// </summary>
    internal static Dictionary<string, object?> ToDictionary(this ISettings settings)
    {
        var dictionary = new Dictionary<string, object?>();
        foreach (var propName in settings.Names)
        {
            dictionary[propName] = settings[propName];
        }

        return dictionary;
    }

    /// <summary>
    /// A blank name throws ArgumentNullException, and a null value throws
    /// InvalidOperationException. Otherwise Convert.ToInt32 converts the value, so "42" becomes 42,
    /// while non-numeric or out-of-range values throw FormatException or OverflowException.
    /// </summary>
    internal static int GetSysParam(this IUnit unit, string propertyName)
    {
        if (string.IsNullOrWhiteSpace(propertyName)) throw new ArgumentNullException("propertyName can not be null or empty");

        object? prp = unit.Settings[propertyName];
        if (prp == null) throw new InvalidOperationException("Not found propertyName = " + propertyName);
        return Convert.ToInt32(prp);
    }
}
