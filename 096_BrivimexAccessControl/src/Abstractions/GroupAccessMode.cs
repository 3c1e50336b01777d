/*
 * Carries a group's access mode as JSON: the mode under "type" and, under "subjects", a list of
 * Guid entity IDs wrapped in OptionalValue.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex;
using Brivimex.AccessControl;

namespace Brivimex.AccessControl.Abstractions
{
    public class GroupAccessMode
    {
        [JsonProperty(PropertyName = "type")]
        public GroupAccessModeType Type { get; set; }

        [JsonProperty(PropertyName = "subjects")]
        public OptionalValue<List<EntityID<Guid>>> Subjects { get; set; }
    }
}
