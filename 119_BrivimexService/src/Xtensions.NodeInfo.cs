/*
 * Builds a NodeInfo describing the local node from service parameters. It combines the configured
 * identity and model fields with a best-guess local IPv4 address, and that address also forms the
 * https presentation URL.
 */
using System;
using System.Net;

using Brivimex.Hive;

namespace Brivimex.Service
{
    /// <summary>
    /// Extension methods of the Brivimex.Service namespace.
    /// </summary>
    public static partial class Xtensions
    {
        /// <summary>
        /// An empty or whitespace node type yields NodeType.Undefined instead of being parsed.
        /// </summary>
        public static NodeInfo CreateThisNodeInformation(this ServiceParameters @this)
        {
            // The address is looked up once, so Address and PresentationUrl share the same value.
            var ipAddress = Network.GetBestGuessLocalIPv4Address();

            // Node information
            return new NodeInfo()
            {
                Name = @this.NodeNameGet(),
                ID = @this.NodeIDGet(),
                SerialNumber = @this.NodeSerialNumberGet(),
                Type = @this.NodeTypeGet().IsNotNullOrWhitespace() ? @this.NodeTypeGet().ToEnum<NodeType>() : NodeType.Undefined,
                Version = @this.NodeVersionGet(),
                Categories = @this.NodeCategoriesGet(),
                Address = ipAddress,
                ModelName = @this.NodeModelNameGet(),
                ModelDescription = @this.NodeModelDescriptionGet(),
                ModelUrl = @this.NodeModelUrlGet(),
                Manufactured = @this.NodeManufacturedGet(),
                PresentationUrl = $"https://{ipAddress}"
            };
        }
    }
}
