using System;
using Newtonsoft.Json;

namespace Brivimex.AccessControl {
    /// <summary>Object that holds identifier data for checking.</summary>
    public class IdentifierDataCheckDto {
        /// <summary>PIN data.</summary>
        [JsonProperty(PropertyName = "pin")]
        public OptionalValue<string> Pin { get; set; }
    }
}
