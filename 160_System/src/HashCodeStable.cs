/*
 * Produces hash codes that depend only on content, so equal strings, byte arrays and JSON trees
 * hash the same in every process. GetHashCode(object) sends strings, JSON tokens and byte arrays
 * to dedicated content hashes and everything else to its own GetHashCode, with null as 0.
 * Sequences and HashCodeBuilder fold element hashes through CombineHashCodes starting from 0, so
 * element order changes the result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace System
{
    public static class HashCodeStable
    {
        public static HashCodeBuilder Builder => new HashCodeBuilder();

        /// <summary>
        /// Rotates hash0 left by 5 bits, adds hash0 back and xors in hash1; for example, hash0 1
        /// and hash1 0 give 32 + 1 = 33.
        /// </summary>
        public static int CombineHashCodes(int hash0, int hash1)
        {
            var rotated = (((uint)hash0 << 5) | ((uint)hash0 >> 27));
            return ((int)rotated + hash0) ^ hash1;
        }

        /// <summary>
        /// Folding starts from 0, so a single hash comes back unchanged and an empty array gives 0;
        /// {3, 5} gives 3, then (96 + 3) ^ 5 = 102.
        /// </summary>
        public static int CombineHashCodes(params int[] hashes) =>
            hashes.Aggregate(0, (accumulated, current) => CombineHashCodes(accumulated, current));

        public static int GetHashCode(object value)
            =>
                value switch
                    {
                        string text => GetHashCode(text),
                        JToken jToken => GetHashCode(jToken),
                        byte[] bytes => GetHashCode(bytes),
                        _ => value?.GetHashCode() ?? 0,
                    };

        public static int GetHashCode(byte[] value)
        {
            if (value.IsNullOrEmpty()) return 0;

            unchecked
            {
                // Each byte is xored in and the hash multiplied, with overflow wrapping; the shift
                // steps after the loop spread changes in the low bits across the word.
                var hash = (int)2166136261;

                foreach (var @byte in value)
                    hash = (hash ^ @byte) * 16777619;

                hash += (hash << 13);
                hash ^= (hash >> 7);
                hash += (hash << 3);
                hash ^= (hash >> 17);
                hash += (hash << 5);
                return hash;
            }
        }

        /// <summary>
        /// Reads the characters as ints, two characters per int, alternating between two running
        /// hashes; unlike string.GetHashCode on .NET Core, which is seeded per process, the result
        /// depends only on the text.
        /// </summary>
        public static unsafe int GetHashCode(string value)
        {
            if (value.IsNullOrEmpty()) return 0;

            fixed (char* src = value)
            {
                int hash1 = (5381 << 16) + 5381;
                int hash2 = hash1;

                int* pint = (int*)src;
                int len = value.Length;
                while (len > 0)
                {
                    hash1 = ((hash1 << 5) + hash1 + (hash1 >> 27)) ^ pint[0];
                    // len counts characters left; for length 5, chars 0–1 go into hash1 and 2–3
                    // into hash2, then the pass starting at char 4 goes into hash1 and stops.
                    if (len <= 2) break;

                    hash2 = ((hash2 << 5) + hash2 + (hash2 >> 27)) ^ pint[1];
                    pint += 2;
                    len -= 4;
                }
                return hash1 + (hash2 * 1566083941);
            }
        }

        public static int GetHashCode(JToken value)
        {
            switch (value)
            {
                // Children are hashed in order, so the same children in another order hash
                // differently; null, undefined and other value kinds give 0.
                case JContainer container:
                    return container.Children().GetHashCodeStable();
                case JValue jValue:
                    return jValue.Type switch
                        {
                            JTokenType.Integer or JTokenType.Float or JTokenType.Boolean or JTokenType.Date or JTokenType.Guid or JTokenType.TimeSpan =>
                                jValue.Value.GetHashCode(),

                            JTokenType.Bytes =>
                                    jValue.Value<byte[]>().GetHashCodeStable(),

                            JTokenType.String or JTokenType.Raw or JTokenType.Uri =>
                                jValue.Value<string>().GetHashCodeStable(),

                            _ => 0,
                            };
                default:
                    return 0;
            }
        }

        public static int GetHashCode<T>(IEnumerable<T> @this)
            =>
            @this?.Aggregate(0, (accumulated, current) => CombineHashCodes(accumulated, current.GetHashCodeStable())) ?? 0;

        /// <summary>
        /// Mutable: each With folds another hash into the running value, and Builder hands out a
        /// fresh instance starting at 0.
        /// </summary>
        public class HashCodeBuilder
        {
            int _hash;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static implicit operator int(HashCodeBuilder value)
                => value.Build();

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public int Build() => _hash;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public HashCodeBuilder With<T>(T value)
            {
                _hash = CombineHashCodes(_hash, value.GetHashCodeStable());
                return this;
            }
        }
    }
}
