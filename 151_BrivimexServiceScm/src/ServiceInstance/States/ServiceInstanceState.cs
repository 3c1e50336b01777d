/*
 * Value type holding one service instance's identity plus optional CPU and memory readings,
 * serialized under lower-case underscore JSON names, with value equality over all four members.
 */
using System;

using Newtonsoft.Json;

namespace Brivimex.Service.Scm.ServiceInstance.States
{
    public struct ServiceInstanceState :
        System.IEquatable<ServiceInstanceState>
    {
        /// <summary>
        /// JsonRequired makes deserialization fail when name or instance_id is missing or null; cpu
        /// and memory may be absent and then stay null.
        /// </summary>
        [JsonProperty(PropertyName = "name")] [JsonRequired] public string Name { get; set; }

        [JsonProperty(PropertyName = "instance_id")] [JsonRequired] public string InstanceID { get; set; }

        [JsonProperty(PropertyName = "cpu")] public ProcessCpuState? Cpu { get; set; }

        [JsonProperty(PropertyName = "memory")] public ProcessMemoryState? Memory { get; set; }

        public static bool operator ==(ServiceInstanceState lhs, ServiceInstanceState rhs) =>
            lhs.Equals(rhs);

        public static bool operator !=(ServiceInstanceState lhs, ServiceInstanceState rhs) =>
            lhs.Equals(rhs).IsFalse();

        /// <summary>
        /// Nullable.Equals treats two nulls as equal and a null against a value as unequal; for
        /// example, equal name and id with Cpu and Memory null on both sides compare equal.
        /// </summary>
        public bool Equals(ServiceInstanceState other) =>
            Name == other.Name &&
            InstanceID == other.InstanceID &&
            System.Nullable.Equals(Cpu, other.Cpu) &&
            System.Nullable.Equals(Memory, other.Memory);

        public override bool Equals(object obj) =>
            obj is ServiceInstanceState other ? Equals(other) : false;

        /// <summary>
        /// Hashes exactly the members Equals compares, so equal states produce equal hashes.
        /// </summary>
        public override int GetHashCode() =>
            System.HashCodeStable.Builder.
                With(Name).
                With(InstanceID).
                With(Cpu).
                With(Memory);
    }
}
