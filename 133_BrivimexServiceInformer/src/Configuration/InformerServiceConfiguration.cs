/*
 * Service settings; locale_default keeps "en" when the JSON omits it.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.Informer.Configuration
{
    public class InformerServiceConfiguration
    {
		[JsonProperty(PropertyName = "locale_default")]
		public string LocaleDefault { get; set; } = "en";
	}
}
