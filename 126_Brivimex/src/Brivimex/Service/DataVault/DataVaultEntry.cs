using System.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.DataVault
{
    /// <summary>
    /// A stored value and the id it is kept under; both are any JSON.
    /// </summary>
    [Name("data_vault_entry")]
    public class DataVaultEntry
    {
        public DataVaultEntry() { }

        public DataVaultEntry(JToken id, JToken value)
        {
            ID = id;
            Value = value;
        }

        public static DataVaultEntry Create<TID, TValue>(TID id, TValue value) => new DataVaultEntry(id.ToJson(), value.ToJson());

        [JsonProperty(PropertyName = "id"), JsonRequired]
        public JToken ID { get; set; }

        [JsonProperty(PropertyName = "value")]
        public JToken Value { get; set; }
    }

    /// <summary>
    /// An entry as listed: its id alone.
    /// </summary>
    [Name("data_vault_entry_summary")]
    public class DataVaultEntrySummary
    {
        [JsonProperty(PropertyName = "id"), JsonRequired]
        public JToken ID { get; set; }
    }
}
