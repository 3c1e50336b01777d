/*
 * Carries an arbitrary JSON correlation value, which deserialization requires.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex
{
	public class EntityCorrelationData
	{
		[JsonProperty(PropertyName = "correlation_data")]
		[JsonRequired]
		public JToken CorrelationData { get; set; }
	}
}
