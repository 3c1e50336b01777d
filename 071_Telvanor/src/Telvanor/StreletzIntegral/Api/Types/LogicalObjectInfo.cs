/*
 * Adds a required list of child object GUIDs to the inherited info/state pair; AccessAreaInfo
 * extends this type.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

[Serializable]
public class LogicalObjectInfo : BaseStateInfo
{
    [JsonPropertyName("childObjectsList")]
    public required List<Guid> ChildObjectsList { get; set; }
}
