/*
 * Identifies a device by vendor, model, optional serial and optional version, and converts to and
 * from one colon-separated string so it can be stored as text. ToString leaves out trailing null
 * parts, and Parse splits on the same separator and passes each part through NullIfEmpty before
 * construction. Equality and the hash both cover all four parts, so two signatures that differ
 * only in version are unequal. Every property is get-only, so the Xtensions helpers build modified
 * copies.
 */
using Newtonsoft.Json;

using System;
using System.Json.Serialization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Brivimex
{
    [JsonConverter(typeof(DeviceSignatureJsonConverter))]
    public readonly struct DeviceSignature : IEquatable<DeviceSignature>
    {
        public const string Separator = ":";

        public string Vendor { get; }
        public string Model { get; }
        public string Serial { get; }
        public Version Version { get; }

        /// <summary>
        /// Keeps only vendor and model, with serial and version left null; for example, A:B:S:1.0
        /// becomes A:B.
        /// </summary>
        public DeviceSignature ModelSignature => new DeviceSignature(Vendor, Model);

        public static bool operator ==(DeviceSignature lhs, DeviceSignature rhs) => lhs.Equals(rhs);

        public static bool operator !=(DeviceSignature lhs, DeviceSignature rhs) => !(lhs.Equals(rhs));

        public DeviceSignature(string vendor, string model, string serial, string version)
        {
            Vendor = vendor;
            Model = model;
            Serial = serial;
            // Blank text or text that Version.TryParse rejects leaves Version null instead of
            // throwing. For example, "1.2" gives 1.2, while "1" and "abc" give null, because
            // Version needs at least a major and a minor part.
            Version = version.IsNotNullOrWhitespace() && Version.TryParse(version, out var v) && !version.IsEmpty() ? v : null;
        }

        /// <summary>
        /// Chosen by calls with two or three arguments, including the two- and three-part tuple
        /// conversions; serial and version default to null.
        /// </summary>
        public DeviceSignature(string vendor, string model, string serial = null, Version version = null)
        {
            Vendor = vendor;
            Model = model;
            Serial = serial;
            Version = version;
        }

        public void Deconstruct(out string vendor, out string model)
        {
            vendor = Vendor;
            model = Model;
        }

        public void Deconstruct(out string vendor, out string model, out string serial)
        {
            vendor = Vendor;
            model = Model;
            serial = Serial;
        }

        public void Deconstruct(out string vendor, out string model, out string serial, out Version version)
        {
            vendor = Vendor;
            model = Model;
            serial = Serial;
            version = Version;
        }

        /// <summary>
        /// Lists the parts from version back to vendor and skips the leading nulls, so trailing
        /// empty parts vanish, then reverses to vendor-first order before joining. For example,
        /// vendor A, model B, serial S and no version gives {null, S, B, A}, then {S, B, A}, then
        /// "A:B:S".
        /// </summary>
        public override string ToString() => new string[] { Version?.ToString(), Serial, Model, Vendor }.SkipWhile(x => x.IsNull()).Reverse().JoinToString(Separator);

        public override bool Equals(object obj) => obj is DeviceSignature x ? Equals(x) : false;

        /// <summary>
        /// Strings compare ordinally, and Version's == treats two nulls as equal, so two default
        /// instances are equal.
        /// </summary>
        public bool Equals(DeviceSignature other) => Vendor == other.Vendor && Model == other.Model && Serial == other.Serial && Version == other.Version;

        public override int GetHashCode() => (Vendor, Model, Serial, Version).GetHashCodeStable();

        public static DeviceSignature Parse(string value)
        {
            // Null or blank input gives default, whose four parts are all null, so IsEmpty reports
            // it as empty.
            if (value.IsNullOrWhitespace()) { return default; }

            var (vendor, model, serial, version, _) = value.Split(Separator);

            // The version text goes through the parsing constructor, so an unparsable version
            // becomes null rather than an exception.
            return new DeviceSignature(vendor.NullIfEmpty(), model.NullIfEmpty(), serial.NullIfEmpty(), version.NullIfEmpty());
        }

        /// <summary>
        /// Lets a string such as "A:B" stand wherever a DeviceSignature is expected; the JSON
        /// converter relies on this when reading.
        /// </summary>
        public static implicit operator DeviceSignature(string value) => Parse(value);

        public static implicit operator string(DeviceSignature value) => value.ToString();

        public static implicit operator DeviceSignature((string vendor, string model) value) => new DeviceSignature(value.vendor, value.model);

        public static implicit operator DeviceSignature((string vendor, string model, string serial) value) => new DeviceSignature(value.vendor, value.model, value.serial);

        public static implicit operator DeviceSignature((string vendor, string model, string serial, string version) value) => new DeviceSignature(value.vendor, value.model, value.serial, value.version);
    }

    public static partial class Xtensions
    {
        /// <summary>
        /// Empty means vendor, model and serial are null or empty and version is null, which holds
        /// for default(DeviceSignature).
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsEmpty(this DeviceSignature @this) => @this.Vendor.IsNullOrEmpty() && @this.Model.IsNullOrEmpty() && @this.Serial.IsNullOrEmpty() && @this.Version.IsNull();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsNotEmpty(this DeviceSignature @this) => @this.IsEmpty().IsFalse();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DeviceSignature WithVendor(this DeviceSignature @this, string vendor) => new DeviceSignature(vendor, @this.Model, @this.Serial, @this.Version);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DeviceSignature WithModel(this DeviceSignature @this, string model) => new DeviceSignature(@this.Vendor, model, @this.Serial, @this.Version);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DeviceSignature WithSerial(this DeviceSignature @this, string serial) => new DeviceSignature(@this.Vendor, @this.Model, serial, @this.Version);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DeviceSignature WithoutSerial(this DeviceSignature @this) => @this.Serial.IsNotNull() ? new DeviceSignature(@this.Vendor, @this.Model, null, @this.Version) : @this;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DeviceSignature WithSerial(this DeviceSignature @this, int serial) => new DeviceSignature(@this.Vendor, @this.Model, serial.ToString(), @this.Version);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DeviceSignature WithVersion(this DeviceSignature @this, Version version) => new DeviceSignature(@this.Vendor, @this.Model, @this.Serial, version);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DeviceSignature WithVersion(this DeviceSignature @this, string version) => new DeviceSignature(@this.Vendor, @this.Model, @this.Serial, version);

        /// <summary>
        /// Appends ".0" because Version needs a minor part: 3 becomes "3.0" and parses to 3.0,
        /// while a bare "3" would give null.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DeviceSignature WithVersion(this DeviceSignature @this, int version) => new DeviceSignature(@this.Vendor, @this.Model, @this.Serial, $"{version}.0");

        /// <summary>
        /// The three-argument call leaves version null; a signature that already has no version is
        /// returned as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DeviceSignature WithoutVersion(this DeviceSignature @this) => @this.Version.IsNotNull() ? new DeviceSignature(@this.Vendor, @this.Model, @this.Serial) : @this;
    }
}
