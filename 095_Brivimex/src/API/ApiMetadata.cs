/*
 * Builds endpoint metadata by reflection and caches it per type. FromType is the only path to the
 * cache: a type carrying ApiEndpointAttribute gets a ReflectedEndpointMetadata, any other type
 * gets null. The list overloads and assembly scans all go through FromType and drop the nulls, so
 * callers only see endpoints.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Brivimex.API.Metadata;
using Brivimex.API.Metadata.Internal;

namespace Brivimex.API
{
    public static class ApiMetadata
    {
        /// <summary>
        /// Null results for non-endpoint types are cached as well, so each type's attribute lookup
        /// happens once. Under concurrent first access GetOrAdd may still run the factory more than
        /// once.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, IApiEndpointMetadata> _apiMetadataCache = new ConcurrentDictionary<Type, IApiEndpointMetadata>();

        #region From type metadata

        public static IApiEndpointMetadata FromType(Type type)
        {
            return _apiMetadataCache.GetOrAdd(type, x => x.GetCustomAttribute<ApiEndpointAttribute>().IsNotNull() ? new ReflectedEndpointMetadata(x) : null);
        }

        public static IApiEndpointMetadata FromType<T>()
        {
            return FromType(typeof(T));
        }

        public static List<IApiEndpointMetadata> FromTypes(IEnumerable<Type> types)
        {
            return types.Select(FromType)
                        .ExceptNull()
                        .ToList();
        }

        public static List<IApiEndpointMetadata> FromTypes(params Type[] types)
        {
            return FromTypes(types.AsEnumerable());
        }

        #endregion

        #region From assembly metadata

        public static List<IApiEndpointMetadata> FromAssembly(Assembly assembly)
        {
            return FromTypes(assembly.GetTypes());
        }

        public static List<IApiEndpointMetadata> FromEntryAssembly()
        {
            return FromAssembly(Assembly.GetEntryAssembly());
        }

        /// <summary>
        /// NoInlining keeps this method a real frame, so GetCallingAssembly reports the assembly
        /// that called FromCurrentAssembly rather than one it was inlined into.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<IApiEndpointMetadata> FromCurrentAssembly()
        {
            return FromAssembly(Assembly.GetCallingAssembly());
        }

        #endregion
    }
}
