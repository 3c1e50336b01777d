/*
 * Converts between ISettings key/value stores and Param lists, and merges both kinds. Parameters
 * with a ValuePropertiesGroup map to nested settings and back, recursing in both directions, while
 * plain parameters map to their resolved values. MergeMetaParams and MergeMetaParameter overlay
 * descriptive metadata without touching values. MergeSettings copies source entries into the
 * destination in place and recurses into groups.
 */
using dralaria.primitives.dto.meta;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.primitives.extension
{
    public static class SettingsExtension
    {
        public static ISettings CreateSettings<T>(this IDictionary<string, T> dictionary)
        {
            return new IxrarenSettings<T>(dictionary);
        }

        /// <summary>
        /// Later tuples overwrite earlier ones with the same key: [("a", 1), ("a", 2)] gives a = 2.
        /// </summary>
        public static ISettings CreateSettings<T>(this IEnumerable<(string Key, T Value)> tupleEnum)
        {
            var dict = new Dictionary<string, T>();

            foreach (var tuple in tupleEnum)
            {
                var (Key, Value) = tuple;
                dict[Key] = Value;
            }

            return new IxrarenSettings<T>(dict);
        }

        public static ISettings CreateSettings(this IEnumerable<Param> @params)
        {
            var dict = new Dictionary<string, object>();

            // A grouped parameter is stored as the Param itself so that ToParameters and
            // MergeSettings can recognise the group; others store their resolved value. With
            // repeated Ids the last one wins.
            foreach (var (Key, Value) in @params.Select(x => (x.Id, x.ValuePropertiesGroup != null ? x : x.ToValue())))
            {
                dict[Key] = Value;
            }

            return new IxrarenSettings<object>(dict);
        }

        /// <summary>
        /// Lazy: Get runs for every name each time the result is enumerated. ISettings is tested
        /// before IDictionary, so a value implementing both becomes a settings group.
        /// </summary>
        public static IEnumerable<Param> ToParameters(this ISettings settings)
        {
            // handle Recursion here.
            return settings.Names.Select(x =>
            {
                object value = settings.Get(x);

                return value switch
                {
                    ISettings s => createGroupParam(x, s),
                    IDictionary<string, object> d => createGroupParam(x, d),
                    Param param => param,
                    _ => createParameter(x, value),
                };
            });
        }

        public static IEnumerable<Param> MergeMetaParams(this IEnumerable<Param> @params, IEnumerable<Param> metaParams)
        {
            // Merge
            foreach (var metaParam in metaParams)
            {
                // FirstOrDefault yields default(Param) when no Id matches, which the comparison
                // below treats as absent.
                var param = @params.FirstOrDefault(p => p.Id == metaParam.Id);

                yield return param != default ? param.MergeMetaParameter(metaParam) : metaParam;
            }

            // add missing params.
            foreach (var param in @params.Where(p => !metaParams.Any(m => m.Id == p.Id)))
            {
                yield return param.MergeMetaParameter(null);
            }
        }

        /// <summary>
        /// Mutates and returns destination. Keys found only in destination stay as they are, and
        /// null source values never overwrite. E.g. dest b = {x: 1, y: 2} merged with src b = {y:
        /// 3} gives {x: 1, y: 3}.
        /// </summary>
        public static ISettings MergeSettings(this ISettings destination, ISettings source)
        {
            foreach (var key in source.Names)
            {
                var destValue = destination.Get(key);
                var srcValue = source.Get(key);

                if (srcValue != null)
                {
                    if (destValue == null)
                    {
                        destination.Set(key, srcValue);
                    }
                    else
                    {
                        switch (destValue)
                        {
                            // If either side lacks a group, the source's resolved plain value
                            // replaces the entry, dropping the Param wrapper.
                            case Param dparam when srcValue is Param srcParam && (dparam.ValuePropertiesGroup == null || srcParam.ValuePropertiesGroup == null):
                                destination.Set(key, srcParam.ToValue());
                                break;

                            // Reached only when both Params carry groups, since the case above
                            // takes every other Param pair.
                            case Param dparam when dparam.ValuePropertiesGroup != null && srcValue is Param:
                            {
                                var dsettings = destination.Get<ISettings>(key);
                                var srcsettings = source.Get<ISettings>(key);

                                var msettings = dsettings.MergeSettings(srcsettings);

                                destination.Set(key, msettings);
                            }
                            break;

                            case Param dparam when dparam.ValuePropertiesGroup != null && srcValue is ISettings srcsettings:
                            {
                                var msettings = destination.Get<ISettings>(key).MergeSettings(srcsettings);

                                destination.Set(key, msettings);
                            }
                            break;

                            case ISettings dsettings when srcValue is Param srcParam && srcParam.ValuePropertiesGroup != null:
                            {
                                var srcsettings = source.Get<ISettings>(key);

                                var msettings = dsettings.MergeSettings(srcsettings);

                                destination.Set(key, msettings);
                            }
                            break;

                            // The nested destination is merged in place and the same object is
                            // stored back under the key.
                            case ISettings dsettings when srcValue is ISettings srcsettings:
                            {
                                var msettings = dsettings.MergeSettings(srcsettings);

                                destination.Set(key, msettings);
                            }
                            break;

                            // Any other pairing, e.g. a plain value over a group, lets the source
                            // value replace the destination's.
                            default:
                                destination.Set(key, srcValue);
                                break;
                        }
                    }
                }
            }

            return destination;
        }

        /// <summary>
        /// Meta strings win only when not blank, and constraints and references only when not null.
        /// Internal, Readonly and UniqueConstraint come from any present meta, even when false. Id,
        /// Value and DefaultValue always stay the param's.
        /// </summary>
        public static Param MergeMetaParameter(this Param param, Param? metaParam)
        {
            return param with
            {
                Name = string.IsNullOrWhiteSpace(metaParam?.Name) ? param.Name : metaParam.Value.Name,
                Category = string.IsNullOrWhiteSpace(metaParam?.Category) ? param.Category : metaParam.Value.Category,
                Description = string.IsNullOrWhiteSpace(metaParam?.Description) ? param.Description : metaParam.Value.Description,
                Type = string.IsNullOrWhiteSpace(metaParam?.Type) ? param.Type : metaParam.Value.Type,
                Internal = metaParam == null ? param.Internal : metaParam.Value.Internal,
                Readonly = metaParam == null ? param.Readonly : metaParam.Value.Readonly,
                EnumConstraint = metaParam?.EnumConstraint == null ? param.EnumConstraint : metaParam.Value.EnumConstraint,
                RangeConstraint = metaParam?.RangeConstraint == null ? param.RangeConstraint : metaParam.Value.RangeConstraint,
                UniqueConstraint = metaParam == null ? param.UniqueConstraint : metaParam.Value.UniqueConstraint,
                SingleReference = metaParam?.SingleReference == null ? param.SingleReference : metaParam.Value.SingleReference,
                MultipleReference = metaParam?.MultipleReference == null ? param.MultipleReference : metaParam.Value.MultipleReference,
                ValuePropertiesGroup = metaParam?.ValuePropertiesGroup == null ? param.ValuePropertiesGroup : (param.ValuePropertiesGroup ?? Array.Empty<Param>()).MergeMetaParams(metaParam.Value.ValuePropertiesGroup).ToArray() // recursion
            };
        }

        private static Param createGroupParam(string id, IDictionary<string, object> groupSettings)
        {
            return createGroupParam(id, new IxrarenSettings<object>(groupSettings));
        }

        private static Param createGroupParam(string id, ISettings groupSettings)
        {
            return new Param
            {
                Id = id,
                ValuePropertiesGroup = groupSettings.ToParameters().ToArray() // recursion
            };
        }

        /// <summary>
        /// The type label follows the runtime type; anything else, null and strings included, is
        /// "string". For example 42L gives "int64", and the value fills both Value and
        /// DefaultValue.
        /// </summary>
        private static Param createParameter(string id, object value)
        {
            var type = value switch
            {
                bool => "bool",
                int => "int32",
                long => "int64",
                float => "float",
                double => "double",
                _ => "string"
            };

            return new Param
            {
                Id = id,
                Type = type,
                Value = value,
                DefaultValue = value,
            };
        }
    }
}
