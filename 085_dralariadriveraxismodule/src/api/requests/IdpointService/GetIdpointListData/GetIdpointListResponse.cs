/*
 * Shapes the id point list reply, in which GetIdPointListResponse holds IdPoint entries. No JSON
 * attributes are set, so the property names, including the lowercase token, serve as keys. Strings
 * default to empty, so absent fields read as empty, and Timeout and HeartbeatInterval stay raw
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace dralaria.driver.axis.module.api.requests.IdpointService.GetIdpointListData
{
    public class IdPoint
    {
        public string token { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Location { get; set; } = string.Empty;
        public string Area { get; set; } = string.Empty;
        public string Action { get; set; } = string.Empty;
        public string EndOfPIN { get; set; } = string.Empty;
        /// <summary>
        /// The PIN sizes are 0 when the reply leaves them out.
        /// </summary>
        public int MinPINSize { get; set; }
        public int MaxPINSize { get; set; }
        public string Timeout { get; set; } = string.Empty;
        public string HeartbeatInterval { get; set; } = string.Empty;
    }
    public class GetIdPointListResponse
    {
        public List<IdPoint> IdPoint { get; set; } = new List<IdPoint> { };
    }
}
