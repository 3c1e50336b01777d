/*
 * Reports a "configuration_changed" event carrying the current and the previous configuration as
 * raw JSON objects.
 */
using Newtonsoft.Json.Linq;

namespace Brivimex.API.Events
{
    [Name("configuration_changed")]
    public class ConfigurationChangedEvent : EntityModification<JObject>
    {
        #region Constructors ([de]serialization)

        public ConfigurationChangedEvent() { }

        public ConfigurationChangedEvent(JObject current, JObject old)
        {
            Current = current;
            Old = old;
        }

        #endregion
    }
}
