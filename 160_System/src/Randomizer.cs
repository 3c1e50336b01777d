/*
 * Static random helpers that all draw from the shared Random.Shared instance. They produce ints,
 * longs in a range, bytes, enum members, mixed-case alphanumeric strings and dates, plus
 * percentage coin flips used by RandomizerNullable.
 */
using System;
using System.Linq;
using System.Numerics;
using System.Globalization;
using System.Collections.Generic;

namespace System
{
	public static class Randomizer
    {
		public static int NextInt() => Instance.Next();
		public static int NextInt(int maxValue) => Instance.Next(maxValue);
		public static int NextInt(int minValue, int maxValue) => Instance.Next(minValue, maxValue);

		public static long NextLong()
		{
			var bytes = new byte[8];
			Instance.NextBytes(bytes);
			return BitConverter.ToInt64(bytes, 0);
		}

		public static long NextLong(long maxValue) => NextLong(minValue: long.MinValue, maxValue);

		public static long NextLong(long minValue, long maxValue)
		{
			maxValue.CheckIsGreaterThenOrEqualTo(minValue, _ => $"{nameof(maxValue)} must be greater then or equal to {nameof(minValue)}");

			var range = (ulong)(maxValue - minValue);
			// The span is reinterpreted as ulong. Equal bounds return minValue without drawing.
			if (range is 0) return minValue;

			ulong result;

			// Draws above the limit are retried so that every remainder is equally likely. For a
			// range of 10, ulong.MaxValue % 10 is 5 and (5 + 1) % 10 is 6, so only draws at or
			// below ulong.MaxValue - 6 are kept, a count divisible by 10.
			do
			{
				var bytes = new byte[8];
				Instance.NextBytes(bytes);
				result = (ulong)BitConverter.ToInt64(bytes, 0);
			}
			while (result > ulong.MaxValue - (ulong.MaxValue % range + 1) % range);

			// The remainder is at most range - 1, so the result is at least minValue and below
			// maxValue.
			return (long)(result % range) + minValue;
		}

		public static byte[] NextBytes(int count) => Instance.NextBytes(count);
		public static void NextBytes(byte[] buffer) => Instance.NextBytes(buffer);

		public static BigInteger NextInt128() => new BigInteger(Instance.NextInt128());
		public static short NextShort() => Instance.NextShort();
		public static bool NextBool() => Instance.NextBool();
		public static double NextDouble() => Instance.NextDouble();
		public static T NextEnum<T>() where T : Enum
		{
			IReadOnlyList<T> values = Enum<T>.Values;
			return values[NextInt(values.Count)];
		}

		public static string NextString(int minSize, int maxSize)
		{
			minSize.CheckIsGreaterThen(0, _ => $"{nameof(minSize)} must be greater then 0");
			maxSize.CheckIsGreaterThenOrEqualTo(minSize, _ => $"{nameof(maxSize)} must be greater then or equal to {nameof(minSize)}");
			
			const string chars = "abcdefghijklmnopqrstuvwxyz0123456789";
			// Next excludes maxSize unless it equals minSize, so lengths run from minSize to
			// maxSize - 1. Each character is upper-cased on a coin flip.
			return new string(Enumerable.Range(0, Instance.Next(minSize, maxSize))
			            .Select(x => chars[Instance.Next(chars.Length)])
			            .Select(x => NextBool() ? char.ToUpper(x, CultureInfo.InvariantCulture) : x)
			            .ToArray());
		}

		public static string NextString(int size) => NextString(size, size);

		public static DateTime NextDateTime()
		{
			var start = DateTime.MinValue;
			var range = DateTime.MaxValue;
			var randomDouble = Instance.NextDouble();
			// DateTime.MinValue has zero ticks, so this adds a random fraction of MaxValue's
			// ticks.
			return start.Add(TimeSpan.FromTicks((long)(randomDouble * range.Ticks)));
		}

		/// <summary>
		/// Convert.ToUInt32 rounds to the nearest value, so max itself can be returned.
		/// </summary>
		public static uint NextUInt(uint min, uint max) => Convert.ToUInt32(NextDouble() * (max - min) + min);

		/// <summary>
		/// NextInt(0, 100) yields 0 to 99. So 0 is never true, 100 is always true, and 30 is true
		/// for the 30 draws 0 to 29.
		/// </summary>
		public static bool AtProbability(int probabilityPercentage) => probabilityPercentage.CheckIsGreaterThenOrEqualTo(0).CheckIsLessThenOrEqualTo(100) > NextInt(0, 100);

		public static readonly Random Instance = Random.Shared;
	}
}
