/*
 * Converts a configuration tree into a Newtonsoft JSON token by recursing over child sections, and
 * merges a separately built configuration into a builder under a key prefix. Children whose keys
 * all pass IsNumeric become an array; other children become an object; a section with no children
 * becomes its string value.
 */
namespace Microsoft.Extensions.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Json.Serialization;
    using System.Linq;

    using Microsoft.Extensions.Configuration;

    using Newtonsoft.Json.Linq;

    public static class Xtensions
    {
        public static JToken FromJson(this IConfiguration @this)
        {
            JToken result = null;

            // All() is true for an empty child list, so a leaf section first yields an empty
            // JArray, which the return below turns into the section's value.
            if (@this.GetChildren().All(x => x.Key.IsNumeric()))
            {
                var jArray = new JArray();
                // Keys are ordered as numbers, not as text, so "2" comes before "10".
                foreach (var section in @this.GetChildren().OrderBy(x => int.Parse(x.Key)))
                {
                    jArray.Add(FromJson(section));
                }
                result = jArray;
            }
            else
            {
                var jsonObject = new JObject();
                foreach (var section in @this.GetChildren())
                {
                    jsonObject.Add(section.Key, FromJson(section));
                }
                result = jsonObject;
            }

            // An empty container from a section becomes a JValue of its Value, which may be null;
            // a root configuration with no children stays an empty array.
            return
                (result.HasValues.IsFalse() && @this is IConfigurationSection configurationSection)
                ? new JValue(configurationSection.Value)
                : result
            ;
        }

        public static T FromJson<T>(this IConfiguration @this)
            => @this.FromJson().FromJson<T>();
		
		public static IConfigurationBuilder AddWithPrefix(this IConfigurationBuilder @this, string prefix, Action<IConfigurationBuilder> configureDelegate)
		{
			// A separate builder rooted at the current directory is filled by configureDelegate
			// and built first, so its sources are read here, once.
			var configuration = new ConfigurationBuilder()
				.Apply(x => x.SetBasePath(System.Environment.CurrentDirectory))
				.Apply(configureDelegate.CheckIsNotNull())
				.Build()
			;

			// Each flattened key gets the prefix in front, so "Db:Host" with prefix "App" is added
			// as "App:Db:Host".
			return @this.AddInMemoryCollection(configuration.AsEnumerable().Select(configurationPair => new KeyValuePair<string, string>($"{prefix}:{configurationPair.Key}", configurationPair.Value)));
		}
	}
}
