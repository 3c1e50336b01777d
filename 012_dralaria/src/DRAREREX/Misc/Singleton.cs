/*
 * Holds one shared T per type argument, created on the first read of Instance through a nested
 * class's static field.
 */
using System;

namespace DRAREREX.Misc;

/// <summary>
/// Lazyly singleton implimentation.
/// </summary>
public class Singleton<T> where T : class
{
    public static T Instance { get { return SingletonCreator.CreatorInstance; } }

    private sealed class SingletonCreator
    {
        /// <summary>
        /// Passing true lets a non-public parameterless constructor of T be used.
        /// </summary>
        private static readonly T instance = (T)Activator.CreateInstance(typeof(T), true);

        public static T CreatorInstance { get { return instance; } }
    }
}
