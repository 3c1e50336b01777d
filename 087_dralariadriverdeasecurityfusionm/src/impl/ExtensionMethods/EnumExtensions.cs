/*
 * Converts between enum members and the text of their Description attributes. It also turns an
 * enum value, or a set of values, into a description-keyed table of booleans.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace dralaria.driver.dea_security_fusion.module.impl.ExtensionMethods
{
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum value)
        {
            var description = value.GetType().GetField(value.ToString())
                .GetCustomAttribute<DescriptionAttribute>();

            return description != null ? description.Description : value.ToString();
        }

        public static TEnum ParseFromDescription<TEnum>(this Enum enumType, string description)
            where TEnum : Enum
        {
            // Returns the first declared field whose Description equals the text exactly,
            // case-sensitively. With no match the result is default, which is the member with
            // underlying value zero, or plain zero if no such member is defined.
            foreach (var field in typeof(TEnum).GetFields())
            {
                if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
                {
                    if (attribute.Description == description)
                        return (TEnum)field.GetValue(null);
                }
            }

            return default(TEnum);
        }

        public static Dictionary<string, bool> BuildEnumDescriptionMatchDictionary<TEnum>(this TEnum value, List<TEnum> valuesToOmit = null)
            where TEnum : Enum
        {
            var resultDictionary = new Dictionary<string, bool>();
            var omitSet = valuesToOmit != null ? new HashSet<TEnum>(valuesToOmit) : null;

            foreach (TEnum enumValue in Enum.GetValues(typeof(TEnum)))
            {
                if (omitSet == null || !omitSet.Contains(enumValue))
                {
                    string key = enumValue.GetDescription();
                    // Keys come from descriptions, so two members sharing one description keep a
                    // single key whose value comes from the later member in Enum.GetValues order.
                    resultDictionary[key] = value.Equals(enumValue);
                }
            }

            return resultDictionary;
        }

        /// <summary>
        /// In the set form each listed member present in values is true, so several keys can be
        /// true at once, while omitted members are left out entirely.
        /// </summary>
        public static Dictionary<string, bool> BuildEnumDescriptionMatchDictionary<TEnum>(this HashSet<TEnum> values, HashSet<TEnum> valuesToOmit = null)
            where TEnum : Enum
        {
            var resultDictionary = new Dictionary<string, bool>();

            foreach (TEnum enumValue in Enum.GetValues(typeof(TEnum)))
            {
                if (valuesToOmit == null || !valuesToOmit.Contains(enumValue))
                {
                    var key = enumValue.GetDescription();
                    resultDictionary[key] = values.Contains(enumValue);
                }
            }

            return resultDictionary;
        }
    }
}
