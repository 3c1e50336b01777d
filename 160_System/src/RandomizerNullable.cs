/*
 * Wraps Randomizer draws so that each returns either a value or null. Every method goes through
 * one of three helpers, which first flip AtProbability and only then call the factory, so a null
 * outcome makes no value draw. The percentage is the chance of getting a value, from 0 to 100, and
 * defaults to 50.
 */
using System;

namespace System
{
	public static class RandomizerNullable
    {
		/// <summary>
		/// At 100 the factory is always called, and at 0 the result is always null. The factory is
		/// null-checked only on the value branch.
		/// </summary>
		public static T? StructMaybeNull<T>(Func<T> factory, int probabilityPercentage = 50) where T : struct =>
			Randomizer.AtProbability(probabilityPercentage)
				? (T?)factory.CheckIsNotNull().Invoke()
				: null;

		public static T ClassMaybeNull<T>(Func<T> factory, int probabilityPercentage = 50) where T : class =>
			Randomizer.AtProbability(probabilityPercentage)
				? factory.CheckIsNotNull().Invoke()
				: null;

		public static T? EnumMaybeNull<T>(Func<T> factory, int probabilityPercentage = 50) where T : struct, Enum =>
			Randomizer.AtProbability(probabilityPercentage)
				? factory.CheckIsNotNull().Invoke()
				: (T?)null;

		/// <summary>
		/// A one-int call binds here rather than to the maxValue overload, because this one omits
		/// no optional argument, so NextInt(5) means a 5% chance of a value. Likewise NextInt(a, b)
		/// binds to maxValue plus probability.
		/// </summary>
		public static int? NextInt(int probabilityPercentage = 50) => StructMaybeNull(Randomizer.NextInt, probabilityPercentage);
		public static int? NextInt(int maxValue, int probabilityPercentage = 50) => StructMaybeNull(() => Randomizer.NextInt(maxValue), probabilityPercentage);
		public static int? NextInt(int minValue, int maxValue, int probabilityPercentage = 50) => StructMaybeNull(() => Randomizer.NextInt(minValue, maxValue), probabilityPercentage);

		public static long? NextLong(int probabilityPercentage = 50) => StructMaybeNull(Randomizer.NextLong, probabilityPercentage);

		public static long? NextLong(long minValue, long maxValue, int probabilityPercentage = 50) => StructMaybeNull(() => Randomizer.NextLong(minValue, maxValue), probabilityPercentage);

		public static byte[] NextBytes(int count, int probabilityPercentage = 50) => ClassMaybeNull(() => Randomizer.NextBytes(count), probabilityPercentage);

		public static global::System.Numerics.BigInteger? NextInt128(int probabilityPercentage = 50) => StructMaybeNull(Randomizer.NextInt128, probabilityPercentage);
		public static short? NextShort(int probabilityPercentage = 50) => StructMaybeNull(Randomizer.NextShort, probabilityPercentage);
		public static bool? NextBool(int probabilityPercentage = 50) => StructMaybeNull(Randomizer.NextBool, probabilityPercentage);
		public static double? NextDouble(int probabilityPercentage = 50) => StructMaybeNull(Randomizer.NextDouble, probabilityPercentage);
		public static T? NextEnum<T>(int probabilityPercentage = 50) where T : struct, Enum => EnumMaybeNull(Randomizer.NextEnum<T>, probabilityPercentage);
		/// <summary>
		/// A two-int call binds to the size overload below, so its second number becomes the
		/// probability. To reach this overload, name probabilityPercentage or pass all three
		/// arguments.
		/// </summary>
		public static string NextString(int minSize, int maxSize, int probabilityPercentage = 50) => ClassMaybeNull(() => Randomizer.NextString(minSize, maxSize), probabilityPercentage);
		public static string NextString(int size, int probabilityPercentage = 50) => ClassMaybeNull(() => Randomizer.NextString(size), probabilityPercentage);
    }
}
