/*
 * Wraps another command API and passes Get and Set through unchanged. Walk streams the inner
 * walk's results, but stops once a variable limit from the root settings' download configuration
 * is reached. Every yielded item counts toward the limit, including failed results.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;

namespace dralaria.driver.snmp.module.api.decorators;

internal class TreeLimiterCommandApiDecorator : ICommandApi {
    private ICommandApi _inner;

    public TreeLimiterCommandApiDecorator(ICommandApi inner) {
        _inner = inner;
    }

    public Task<IApiResult<IList<Variable>>> Get(RootSettings rootSettings, IList<Variable> variables, CancellationToken token) {
        return _inner.Get(rootSettings, variables, token);
    }

    public Task<IApiResult<IList<Variable>>> Set(RootSettings rootSettings, IList<Variable> variables, CancellationToken token) {
        return _inner.Set(rootSettings, variables, token);
    }

    public async IAsyncEnumerable<IApiResult<Variable>> Walk(RootSettings rootSettings, ObjectIdentifier oid, WalkMode mode, [EnumeratorCancellation] CancellationToken token) {
        var items = _inner.Walk(rootSettings, oid, mode, token);

        var limits = rootSettings.DownloadConfigSettings;

        // A limit of zero or less means no cap, so the else branch streams the whole inner walk.
        if (limits.VariablesLimit > 0) {
            var counter = 0;

            await foreach (var i in items) {
                yield return i;

                // The counter rises after each yield, so with a limit of 3 the third item is still
                // returned before the break. Breaking out of await foreach disposes the inner
                // enumerator, which ends the inner walk.
                if (++counter >= rootSettings.DownloadConfigSettings.VariablesLimit) {
                    break;
                }
            }
        }
        else {
            await foreach (var i in items) {
                yield return i;
            }
        }
    }
}
