/*
 * Shapes for an access-controller list reply. Each AccessController reads its token, name,
 * description and access-point token strings from JSON. The AccessPoints, Doors and Parent members
 * are never read from or written to JSON, so their values must be set in code. Dispose only clears
 * the Parent reference.
 */
using dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessPointListData;
using dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorListData;
using dralaria.primitives.poco.interfaces;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessControllerServiceData
{
    public record AccessController : IDisposable
    {
        /// <summary>
        /// The JSON key is lowercase "token", while Name and Description use the serializer's
        /// default naming.
        /// </summary>
        [JsonPropertyName("token")]
        public string Token { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        /// <summary>
        /// Raw access-point token strings taken from JSON. These are separate from the resolved
        /// AccessPoints list below.
        /// </summary>
        public List<string> AccessPoint { get; set; } = [];

        [JsonIgnore]
        public List<AccessPoint> AccessPoints { get; set; } = [];

        [JsonIgnore]
        public List<Door> Doors { get; set; } = [];

        [JsonIgnore]
        public IUnit? Parent { get; set; } = null;

        /// <summary>
        /// Only the Parent link is dropped. The AccessPoints and Doors lists keep their items.
        /// </summary>
        public void Dispose()
        {
            if(Parent is not null)
                Parent = null;
        }
    }

    public record GetAccessControllerListResponse
    {
        /// <summary>
        /// Maps the singular JSON key "AccessController" onto this list. It stays empty if the key
        /// is absent.
        /// </summary>
        [JsonPropertyName("AccessController")]
        public List<AccessController> AccessControllers { get; set; } = [];
    }
}
