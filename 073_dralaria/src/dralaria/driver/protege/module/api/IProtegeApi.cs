/*
 * Declares the asynchronous operations of a Protege driver: logging in, pinging, sending device
 * commands, streaming configuration nodes beneath a root unit, and polling a node for objects
 * using a localizer.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Microsoft.Extensions.Localization;
using dralaria.driver.protege.module.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.protege.module.api
{
    public interface IProtegeApi : IDisposable
    {
        ValueTask<bool> Ping();

        ValueTask<bool> SendCommand(long siteId, long controllerId, long controlType, 
          long deviceId,int controlOperation, CancellationToken token, params long[] settings);

        ValueTask<bool> Login(string url, string login, string pass, CancellationToken token);

        /// <summary>
        /// Each node found under the root is yielded paired with a string code.
        /// </summary>
        IAsyncEnumerable<(string code,IUnit node)> GetConfiguration(IUnit root, CancellationToken token);

        IAsyncEnumerable<object> Poll(IUnit node, IStringLocalizer localizer, CancellationToken token);
    }
}
