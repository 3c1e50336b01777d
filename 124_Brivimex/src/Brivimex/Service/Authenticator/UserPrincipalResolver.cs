/*
 * Resolves a user principal by name through an IAuthenticator and keeps responses whose result is
 * Allowed in an in-memory cache, so repeated lookups skip the authenticator. Any other result is
 * logged as a warning and left uncached, so the next lookup asks again. The Invalidate methods
 * drop entries so that later lookups fetch fresh data.
 */
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Brivimex.Authentication;
using Brivimex.Service.Authenticator.Commands;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Brivimex.Service.Authenticator
{
    public class UserPrincipalResolver : IUserPrincipalResolver
    {
        readonly IAuthenticator _authenticator;
        readonly IMemoryCache _cache;
        readonly ILogger _loggger;
        /// <summary>
        /// The timer restarts on each cache hit, so a name read at least once a minute stays cached
        /// until it is invalidated.
        /// </summary>
        readonly TimeSpan CacheSlidingExpiration = TimeSpan.FromMinutes(1d);
        public UserPrincipalResolver(IAuthenticator authenticator, IMemoryCache cache, ILogger<UserPrincipalResolver>? logger = default)
        {
            _authenticator = authenticator;
            _cache = cache;
            _loggger = logger;
        }

        public async Task<IUserPrincipal> PrincipalResolve(string name)
        {
            // Returns null without touching the cache when there is no authenticator or the name
            // is blank.
            if (_authenticator.IsNull() || name.IsNullOrWhitespace())
                return default!;

            PrincipalResolveResponse result = await GetFromCache(name);
            return result.Principal;
        }

        async Task<PrincipalResolveResponse> GetFromCache(string name)
        {
            // Entries are keyed by the exact name string, so names that differ only in case are
            // cached separately.
            if (_cache.TryGetValue(name, out PrincipalResolveResponse result))
                return result;

            result = await _authenticator.PrincipalResolve(new PrincipalResolveArguments { Name = name });

            if (AuthenticationResultType.Allowed == result.Result)
            {
                // An IMemoryCache entry is committed when it is disposed, so the expiration and
                // value must be set inside this using block.
                using (var entry = _cache.CreateEntry(name))
                {
                    entry.SlidingExpiration = CacheSlidingExpiration;
                    entry.Value = result;
                }
            }
            else
                _loggger?.LogWarning("[{name}] resolve failed as {@result}", name, result);

            return result;
        }

        public void Invalidate(string name) => _cache.Remove(name);

        public void Invalidate(IEnumerable<string> names)
        {
            foreach(var name in names)
                _cache.Remove(name);
        }
    }
}
