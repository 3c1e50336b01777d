/*
 * Positional record for a notification, whose new state is a StateValue; that class maps its one
 * property to the JSON name bCurrStatus.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.apacs.module.models

{
    internal record ApacsNotify(string msgType, string msgSubType, bool fromThisSession, string sysAddrID,
        string strClassID,
        string strName, StateValue newValues);

    internal record StateValue
    {
        [JsonPropertyName("bCurrStatus")]
        public int bCurrStatus { get; set; }
    }
}
