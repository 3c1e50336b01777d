/*
 * Holds a colour as four integer channels plus two string forms, each serialised under a short
 * JSON key, with value equality written out over all six members. Equals, == and != and
 * GetHashCode use the same six fields, so two colours match only when all channels and both
 * strings agree. Deconstruct yields them in constructor order.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;


namespace dralaria.driver.rubezh_global.module.models
{
    public struct Color : IEquatable<Color>
    {
        [JsonPropertyName("a")] public int A { get; set; }

        [JsonPropertyName("r")] public int R { get; set; }

        [JsonPropertyName("g")] public int G { get; set; }

        [JsonPropertyName("b")] public int B { get; set; }

        /// <summary>
        /// Nothing ties these strings to A, R, G and B, so equal channels with different strings
        /// are unequal colours.
        /// </summary>
        [JsonPropertyName("rgb")] public string Rgb { get; set; }

        [JsonPropertyName("rgba")] public string Rgba { get; set; }

        public Color(int A, int R, int G, int B, string Rgb, string Rgba)
        {
            this.A = A;
            this.R = R;
            this.G = G;
            this.B = B;
            this.Rgb = Rgb;
            this.Rgba = Rgba;
        }

        public override readonly string ToString()
            => $"Color {{ {nameof(A)} = {A.ToString()}, {nameof(R)} = {R.ToString()}, {nameof(G)} = {G.ToString()}, {nameof(B)} = {B.ToString()}, {nameof(Rgb)} = {Rgb}, {nameof(Rgba)} = {Rgba} }}";

        public static bool operator !=(Color left, Color right) => !(left == right);

        /// <summary>
        /// Delegates to Equals(Color), so two default colours, whose strings are both null, compare
        /// equal.
        /// </summary>
        public static bool operator ==(Color left, Color right) => left.Equals(right);

        public override readonly int GetHashCode()
        {
            // Lets the multiply-and-add wrap on overflow instead of throwing when checked
            // arithmetic is on.
            unchecked
            {
                var hash = EqualityComparer<int>.Default.GetHashCode(A);
                hash = hash * -1521134295 + EqualityComparer<int>.Default.GetHashCode(R);
                hash = hash * -1521134295 + EqualityComparer<int>.Default.GetHashCode(G);
                hash = hash * -1521134295 + EqualityComparer<int>.Default.GetHashCode(B);
                // EqualityComparer<string>.Default hashes null as 0, so null strings do not throw
                // here.
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Rgb);
                hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Rgba);
                return hash;
            }
        }

        /// <summary>
        /// Null or any non-Color object yields false.
        /// </summary>
        public override readonly bool Equals(object obj) => obj is Color color && Equals(color);

        public readonly bool Equals(Color other)
            => A == other.A && R == other.R && G == other.G && B == other.B && Rgb == other.Rgb && Rgba == other.Rgba;

        public readonly void Deconstruct(out int A, out int R, out int G, out int B, out string Rgb, out string Rgba)
        {
            A = this.A;
            R = this.R;
            G = this.G;
            B = this.B;
            Rgb = this.Rgb;
            Rgba = this.Rgba;
        }
    }
}
