/*
 * Gathers PERSON and DEPARTMENT parameter definitions from JSON device description files in the
 * "iv" folder under the application base directory. Each file is read and deserialized, a
 * depth-first search picks the first unit of the wanted type, and the properties of those units
 * are merged across all matching files.
 */
using System;

namespace dralaria.lib.am.client.module.common
{
    internal readonly record struct DataProperties(dralaria.primitives.dto.meta.Param[] Properties);
    internal readonly record struct ExtendedData(DataProperties DepartmentProperties, DataProperties PersonProperties);

    internal static class DataConfiguration
    {
        internal const string PATTERN = "dralaria.person*.axcnfg";
        internal static string ConfigPath => Path.Combine(AppContext.BaseDirectory, "iv");

        /// <summary>
        /// Pre-order search checks a node before its children and returns the first match, or null
        /// when the subtree has none.
        /// </summary>
        private static dralaria.primitives.dto.meta.Unit? get(dralaria.primitives.dto.meta.Unit unit, string internalType)
        {
            if (unit.InternalType == internalType) return unit;

            foreach(var item in unit.Units)
            {
                var _found = get(item, internalType);
                if (_found is not null) return _found;
            }

            return null;
        }

        private static DataProperties extract(string internalType, System.Text.Json.JsonSerializerOptions? options = null)
        {
            IEnumerable<dralaria.primitives.dto.meta.Param> _data = Array.Empty<dralaria.primitives.dto.meta.Param>();
            // Throws when the folder is missing. File order follows the file system, and duplicate
            // parameters across files are kept.
            var _loop = Directory.GetFiles(ConfigPath, PATTERN);
            foreach (var item in _loop)
            {
                // Malformed JSON throws and aborts the whole extraction, while a file that holds
                // only JSON null is skipped.
                var _params = System.Text.Json.JsonSerializer.Deserialize<dralaria.primitives.dto.meta.MetaDevice>(File.ReadAllText(item), options);
                if (_params is null) continue;

                var _unit = get(_params.Root, internalType);
                if (_unit is null) continue;

                _data = _data.Concat(_unit.Properties);
            }

            var _properties = new List<dralaria.primitives.dto.meta.Param>();
            _properties.AddRange(_data);
            return new DataProperties(_properties.ToArray());
        }

        internal static ExtendedData GetSettings(System.Text.Json.JsonSerializerOptions? options = null)
        {
            var _person = extract("PERSON", options);
            // Department comes first in the record even though person is extracted first, and each
            // call reads every file again.
            return new(extract("DEPARTMENT", options), _person);
        }
    }
}
