/*
 * Argument of custom_fields_set_resolved_get: the string ids to fetch, given as none, one or a
 * sequence and passed to the EntityIDs base.
 */
using Brivimex;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    [Name("custom_fields_set_resolved_get")]
    public class CustomFieldsSetResolvedGetArguments : EntityIDs<string>
    {
        public CustomFieldsSetResolvedGetArguments() { }
        public CustomFieldsSetResolvedGetArguments(string id) : base(id) { }
        public CustomFieldsSetResolvedGetArguments(IEnumerable<string> ids) : base(ids) { }
    }
}
