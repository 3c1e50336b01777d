/*
 * Compares settings trees and parameters for equality. It recurses into nested settings and into
 * parameters that carry a value group, and otherwise compares parameter values or raw properties.
 * Only the names or ids of the left operand are walked, so extra entries on the right side are
 * ignored and the result is not symmetric.
 */
namespace dralaria.driver.rubezh_08.module.extensions;

#region

using dralaria.primitives.dto.meta;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.@extension;

#endregion

internal static class SettingsExtensions
{
    internal static bool AreEquals(this ISettings settings, ISettings others)
    {
        foreach (String name in settings.Names)
        {
            dynamic? thisProperty = settings.Get(name);
            dynamic? otherProperty = others.Get(name);
            // A name that the other settings lacks, or holds as null, makes the two unequal.
            if (otherProperty is null) return false;
            if (thisProperty is ISettings settings1
                && otherProperty is ISettings settings2)
            {
                if (!AreEquals(settings1, settings2))
                {
                    return false;
                }
            }
            else if (thisProperty is ISettings settings3
                     && otherProperty is Param { ValuePropertiesGroup: not null })
            {
                // When one side is nested settings and the other is a Param with a value group,
                // the Param side is read again as ISettings through the typed Get before
                // recursing.
                if (!AreEquals(settings3, others.Get<ISettings>(name)))
                {
                    return false;
                }
            }
            else if (thisProperty is Param { ValuePropertiesGroup: not null }
                     && otherProperty is ISettings settings5)
            {
                if (!AreEquals(settings.Get<ISettings>(name), settings5))
                {
                    return false;
                }
            }
            else if (thisProperty is Param param1
                     && otherProperty is Param param2)
            {
                // Two Params are compared by value group only when both have one. If only one side
                // has a group, their ToValue results are compared instead.
                if (param1.ValuePropertiesGroup is not null
                    && param2.ValuePropertiesGroup is not null)
                {
                    if (!AreEquals(param1.ValuePropertiesGroup, param2.ValuePropertiesGroup))
                    {
                        return false;
                    }
                }
                else if (!param1.ToValue().Equals(param2.ToValue()))
                {
                    return false;
                }
            }
            else if (thisProperty is Param param3)
            {
                // A Param on the left against a plain right-hand value compares the Param's
                // ToValue result with that value.
                if (!param3.ToValue().Equals(otherProperty))
                {
                    return false;
                }
            }
            else if (thisProperty is object value
                     && otherProperty is Param param4)
            {
                if (value != param4.ToValue())
                {
                    return false;
                }
            }
            else
            {
                // Both operands are dynamic, so != is bound at run time against their actual
                // types.
                if (thisProperty != otherProperty)
                {
                    return false;
                }
            }
        }

        return true;
    }

    internal static bool AreEquals(this Param param, Param other)
    {
        if (param is { ValuePropertiesGroup: { } }
            && other is { ValuePropertiesGroup: { } })
        {
            return param.ValuePropertiesGroup.AreEquals(other.ValuePropertiesGroup);
        }

        // Unless both parameters carry a value group, equality falls back to Equals on their
        // ToValue results.
        return param.ToValue().Equals(other.ToValue());
    }

    internal static bool AreEquals(this Param[] param, Param[] other)
    {
        foreach (Param thisParam in param)
        {
            // Parameters are matched by Id, not by position, and the first one with a matching Id
            // is used.
            Param otherParam = other.FirstOrDefault(x => x.Id == thisParam.Id);
            // A left parameter with no counterpart on the right makes the arrays unequal.
            if (otherParam == default) return false;
            if (!thisParam.AreEquals(otherParam))
            {
                return false;
            }
        }

        return true;
    }
}
