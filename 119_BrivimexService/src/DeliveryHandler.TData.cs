/*
 * Runs one typed handler for one incoming MQTT delivery, putting a fixed chain of checks in front
 * of it. In order, it applies the invocation filter, drops expired deliveries, gets and validates
 * the data, resolves the principal, checks permissions and licence features, and then invokes the
 * delegate. The resolved parameters are fixed when the handler is built, and the validator is
 * looked up once and cached. A refused delivery is either answered as forbidden or logged, and it
 * never reaches the delegate. When auto progress reporting is on, every exception becomes an error
 * reply. Otherwise exceptions pass to the caller.
 */
using System;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Authentication;
using Brivimex.Authorization;
using Brivimex.Bus.Mqtt;
using Brivimex.Bus.Mqtt.Payload;
using Brivimex.Hive;
using Brivimex.License;
using Brivimex.Service.Exceptions;
using static Brivimex.Service.DeliveryHandling;

namespace Brivimex.Service
{
    internal class DeliveryHandler<TData>
        : IDeliveryHandler
    {
        private readonly Func<IDeliveryHandlerContext, TData, Task>  _handler;
        private readonly String                                      _handlingOperation;
        private readonly DeliveryHandlerParametersResolved<TData>    _parameters;
        /// <summary>
        /// Filled in lazily by the first delivery that needs validation. It stays null if no
        /// IValidator&lt;TData&gt; is registered.
        /// </summary>
        private IValidator<TData>                                    _validator;
        /// <summary>
        /// Marks the validator lookup as done, so a missing registration is not searched for again
        /// on each delivery.
        /// </summary>
        private Boolean                                              _isValidatorInitialized = false;


        public DeliveryHandler(Func<IDeliveryHandlerContext,TData,Task> handler, String handlingOperation, DeliveryHandlerParameters<TData> parameters)
        {
            _handler = handler;
            _handlingOperation = handlingOperation;
            _parameters = new DeliveryHandlerParametersResolved<TData>(parameters, _handlingOperation);
        }


        /// <summary>
        /// The delegate's target object: the instance that owns the handler method, or null for a
        /// static method.
        /// </summary>
        public Object Target => _handler.Target;


        /// <summary>
        /// Every path that returns yields true, including refused, filtered and expired deliveries.
        /// Only an exception escaping with AutoProgressReporting off ends the call without a
        /// result.
        /// </summary>
        public async Task<Boolean> Handle(IDeliveryHandlerContext context)
        {
            try
            {
                // perform the digest
                var digest = new MqttDeliveryDigest(context.Delivery);
                // Always null at this point. It is resolved further down only if permissions or
                // licence features are required.
                var principal = default(IUserPrincipal);

                // check
                if (_parameters.InvokationFilter.IsNotNull() && !_parameters.InvokationFilter(context.Delivery))
                {
                    // A delivery rejected by the filter counts as handled and gets no reply.
                    return true;
                }

                // check
                if (_parameters.IgnoreExpired && context.Delivery.IsExpired())
                {
                    // IgnoreExpired can only be true for events (see
                    // DeliveryHandlerParametersResolved), so expired commands and queries still
                    // run.
                    return true;
                }

                // get the data from delivery
                TData data;
                // A custom transform replaces payload decoding, and no validation is applied to
                // its result.
                if (_parameters.DataTransform.IsNotNull())
                {
                    // transform the delivery into the data
                    data = _parameters.DataTransform(context.Delivery);
                }
                else
                {
                    data = context.Delivery.GetPayload<TData>();
                    if (_parameters.WithValidation)
                    {
                        if (!_isValidatorInitialized)
                        {
                            // The flag is set before the lookup, so a null result is cached as
                            // well, and validation is skipped for the lifetime of this handler.
                            _isValidatorInitialized = true;
                            _validator = context.Endpoint.Context.ServiceProvider.GetService<IValidator<TData>>();
                        }
                        // The validator throws on invalid data. With AutoProgressReporting on,
                        // that exception is caught below and answered as an internal error,
                        // because it is neither RejectedException nor SecurityException.
                        _validator?.ValidateAndThrow(data);
                    }
                }

                // check whether principal was provided
                if (principal.IsNull())
                {
                    // check whether principal to be resolved
                    if (_parameters.PermissionsRequired.IsNotNull() || _parameters.LicenseFeaturesRequired.IsNotNull())
                    {
                        // resolve the principal
                        principal = await context.PrincipalGet();

                        // check
                        if (principal.IsNull())
                        {
                            // Either no resolver exists or the user was not resolved. Both cases
                            // are refused before the permission and licence checks.
                            await context.TryRespondForbidden();
                            return true;
                        }
                    }
                }

                // permissions check
                if (principal.IsNotNull() &&
                    _parameters.PermissionsRequired.IsNotNull() &&
                    !principal.PermissionsCheck(_parameters.PermissionsRequired))
                {
                    // check if it was a request
                    if (_handlingOperation == DeliveryHandling.HandlingOperationCommand ||
                        _handlingOperation == DeliveryHandling.HandlingOperationQuery)
                    {
                        // Only commands and queries get a reply. For example, two required
                        // permissions produce one message listing both, separated by ", ".
                        await context.TryRespondForbidden(message: $"principal is not granted to {_parameters.PermissionsRequired.Select(p => p.ToString()).JoinToString(", ")}");
                    }
                    else
                    {
                        // Events have nobody to answer, so the refusal is only logged, together
                        // with the delivery digest.
                        context.Endpoint.Logger?.LogWarning("endpoint received unauthorized event {@deliveryDigest}", digest);
                    }
                    return true;
                }

                // license features check
                if (_parameters.LicenseFeaturesRequired.IsNotNull())
                {
                    // Without a licence provider nothing can grant a feature, so the delivery is
                    // refused.
                    if (context.License.IsNull() || (await context.License.LicenseFeaturesCheck(_parameters.LicenseFeaturesRequired)).IsFalse())
                    {
                        // On a server node the refusal is silent: no reply and no log entry.
                        if (context.Endpoint.Context.Node?.Type != NodeType.Server)
                        {
                            await context.TryRespondForbidden(message: $"license does not allow feature {String.Join(", ", _parameters.LicenseFeaturesRequired.Select(f => $"[{f}]"))} to principal {context.Delivery.Header.User}");
                            context.Endpoint.Logger?.LogWarning("{operation} {@features} for {@deliveryDigest}", HandlingOperationForbidden, _parameters.LicenseFeaturesRequired, digest);
                        }

                        return true;
                    }
                }

                // report the progress
                if (_parameters.AutoProgressReporting)
                {
                    // Starts the periodic progress replies before the handler runs, so a
                    // long-running command keeps reporting while it works.
                    context.ProgressReportingStart();
                }

                // handler invokation
                await _handler(context, data);

                // invoke auto respond if needed
                if (_parameters.AutoProgressReporting)
                {
                    // Sends the final OK reply with an empty progress payload. It is only reached
                    // when the handler completed without throwing.
                    await context.TryRespondOk(new RequestProgressPayload());
                }

                // success
                return true;
            }

            catch (Exception ex) when (_parameters.AutoProgressReporting)
            {
                // Unwraps one level. For example, a wrapper exception whose InnerException is a
                // SecurityException is reported as that SecurityException.
                var exToReport = ex.InnerException.IsNotNull() && (ex.InnerException is RejectedException || ex.InnerException is SecurityException)
                               ? ex.InnerException
                               : ex;
                if (exToReport is RejectedException || exToReport is SecurityException)
                {
                    await context.TryRespondForbidden(message: exToReport.ToString());
                }
                else
                {
                    // Any other exception, validation failures included, is answered as an
                    // internal error with its full text.
                    await context.TryRespondInternalError(exToReport.ToString());
                }
                return true;
            }
        }
    }
}
