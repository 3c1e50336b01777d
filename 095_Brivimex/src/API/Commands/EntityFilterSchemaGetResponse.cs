/*
 * Answers "filter_schema_get" with a single raw JSON object as its item, set through the
 * constructor or by deserialization.
 */
using Newtonsoft.Json.Linq;

namespace Brivimex.API.Commands
{
    [Name("filter_schema_get")]
    public class EntityFilterSchemaGetResponse : EntityItem<JObject>
    {
        #region Constructors ([de]serialization)

        public EntityFilterSchemaGetResponse() { }

        public EntityFilterSchemaGetResponse(JObject item)
        {
            Item = item;
        }

        #endregion
    }
}
