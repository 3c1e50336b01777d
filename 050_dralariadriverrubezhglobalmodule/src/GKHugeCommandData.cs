/*
 * Pairs a CommandBit with the target object's Guid and type, written with explicit members rather
 * than positional record syntax.
 */
using System;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models
{
    public record GKHugeCommandData
    {
        /// <summary>
        /// System.Text.Json can deserialize through this constructor, matching its parameter names
        /// to the JSON properties.
        /// </summary>
        public GKHugeCommandData(CommandBit CommandBit, Guid Uid, GKBaseObjectType ObjectType)
        {
            this.CommandBit = CommandBit;
            this.Uid = Uid;
            this.ObjectType = ObjectType;
        }

        [JsonPropertyName("CommandBit")]
        public CommandBit CommandBit { get; init; }
        [JsonPropertyName("Uid")]
        public Guid Uid { get; init; }
        [JsonPropertyName("ObjectType")]
        public GKBaseObjectType ObjectType { get; init; }

        /// <summary>
        /// Lets callers unpack with var (bit, uid, type) = data, in constructor order.
        /// </summary>
        public void Deconstruct(out CommandBit CommandBit, out Guid Uid, out GKBaseObjectType ObjectType)
        {
            CommandBit = this.CommandBit;
            Uid = this.Uid;
            ObjectType = this.ObjectType;
        }
    }

}
