using System;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using FluentValidation;
using Brivimex.Authentication;
using Brivimex.Authorization;
using Brivimex.Bus.Mqtt;
using Brivimex.License;
using Brivimex.Service.Exceptions;
using static Brivimex.Service.DeliveryHandling;

namespace Brivimex.Service
{
    /// <summary>
    /// Runs the steps in order: filter, expiry check, data extraction, principal resolution,
    /// permission check, license check, then the user delegate.
    /// </summary>
    internal class DeliveryHandler<TData>
        : IDeliveryHandler
    {
        private readonly Func<IDeliveryHandlerContext, TData, Task>  _handler;
        private readonly String                                      _handlingOperation;
        private readonly DeliveryHandlerParametersResolved<TData>    _parameters;
        private IValidator<TData>                                    _validator;
        private Boolean                                              _isValidatorInitialized = false;


        public DeliveryHandler(Func<IDeliveryHandlerContext,TData,Task> handler, String handlingOperation, DeliveryHandlerParameters<TData> parameters)
        {
            _handler = handler;
            _handlingOperation = handlingOperation;
            _parameters = new DeliveryHandlerParametersResolved<TData>(parameters, _handlingOperation);
        }


        public Object Target => _handler.Target;


        public async Task<Boolean> Handle(IDeliveryHandlerContext context)
        {
            try
            {
                // perform the digest
                var digest = new MqttDeliveryDigest(context.Delivery);

                // check
                if (_parameters.InvokationFilter.IsNotNull() && !_parameters.InvokationFilter(digest.Delivery))
                {
                    // A filtered-out delivery counts as handled and gets no reply.
                    return true;
                }

                // check
                if (_parameters.IgnoreExpired && digest.IsExpired)
                {
                    return true;
                }

                // get the data from delivery
                TData data;
                if (_parameters.DataTransform.IsNotNull())
                {
                    // transform the delivery into the data
                    data = _parameters.DataTransform(digest.Delivery);
                }
                else
                {
                    // Validation applies only to deserialized data; data from a custom transform
                    // is never validated.
                    data = digest.DataAs<TData>();
                    if (_parameters.WithValidation)
                    {
                        if (!_isValidatorInitialized)
                        {
                            // The validator lookup runs once per handler; when none is found the
                            // result is a cached null and validation is skipped.
                            _isValidatorInitialized = true;
                            _validator = IValidatorFactory.StaticFactory.TryGet<TData>();
                        }
                        _validator?.Validate(data)
                                   .ThrowIfInvalid();
                    }
                }

                // check whether principal was provided
                if (digest.Principal.IsNull())
                {
                    // check whether principal to be resolved
                    if (_parameters.PermissionsRequired.IsNotNull() || _parameters.LicenseFeaturesRequired.IsNotNull())
                    {
                        // resolve the principal
                        var principal = await context.PrincipalGet();

                        // check
                        if (principal.IsNull())
                        {
                            // A principal that cannot be resolved is refused, whatever the
                            // handling operation.
                            await context.TryRespondForbidden();
                            return true;
                        }

                        // adopt
                        digest.Principal = principal;
                    }
                }

                // permissions check
                if (digest.Principal.IsNotNull() &&
                    _parameters.PermissionsRequired.IsNotNull() &&
                    !digest.Principal.IsGrantedAll(_parameters.PermissionsRequired.Convert(x => new { x.PermissionType, x.PermissionActionType }).ToArray()))
                {
                    // check if it was a request
                    if (_handlingOperation == DeliveryHandling.HandlingOperationCommand ||
                        _handlingOperation == DeliveryHandling.HandlingOperationQuery)
                    {
                        // Only commands and queries expect a reply; for any other operation the
                        // refusal is logged instead.
                        await context.TryRespondForbidden($"principal is not granted to {_parameters.PermissionsRequired.Select(p => p.ToString()).Join()}");
                    }
                    else
                    {
                        MqttEventLogging.Log(context.Endpoint, "endpoint received unauthorized event", datagram: context.Delivery);
                    }
                    return true;
                }

                // license features check
                if (_parameters.LicenseFeaturesRequired.IsNotNull())
                {
                    // When no checks forced resolution, the principal can still be null here.
                    var allowedFeatures = context.License.FeaturesListGetForPrincipal(digest.Principal);
                    if (!_parameters.LicenseFeaturesRequired.All(featureRequired => allowedFeatures.Any(featureAllowed => featureAllowed == featureRequired)))
                    {
                        // On a server participant the refusal is silent: no reply and no log
                        // entry.
                        if (context.Endpoint.ParticipantType != ParticipantType.Server)
                        {
                            await context.TryRespondForbidden($"license does not allow feature {String.Join(", ", _parameters.LicenseFeaturesRequired.Select(f => $"[{f.Description}]"))} to principal {context.Delivery.Header.UserToDisplayString}");
                            var items = new[] { ("permission", (Object)(String.Join(", ", _parameters.LicenseFeaturesRequired.Select(f => $"[{f.Description}]")))),
                                                ("principal", digest.Principal.ToLogString()) };
                            MqttEventLogging.Log(context.Endpoint, HandlingOperationForbidden, datagram: context.Delivery, items: items);
                        }

                        return true;
                    }
                }

                // report the progress
                if (_parameters.AutoProgressReporting)
                {
                    // Started before the delegate runs so that long commands send progress while
                    // they work.
                    context.ProgressReportingStart();
                }

                // handler invokation
                await _handler(context, data);

                // invoke auto respond if needed
                if (_parameters.AutoProgressReporting)
                {
                    // When auto reporting is on, success is answered with a completed progress
                    // payload after the delegate returns.
                    await context.TryRespondOk(RequestProgressPayload.Completed);
                }

                // success
                return true;
            }

            catch (Exception ex) when (_parameters.AutoProgressReporting)
            {
                // A wrapped RejectedException or SecurityException is unwrapped so that it gets a
                // forbidden reply rather than an internal error.
                var exToReport = ex.InnerException.IsNotNull() && (ex.InnerException is RejectedException || ex.InnerException is SecurityException)
                               ? ex.InnerException
                               : ex;
                if (exToReport is RejectedException || exToReport is SecurityException)
                {
                    await context.TryRespondForbidden(exToReport.ToString());
                }
                else
                {
                    await context.TryRespondInternalError(exToReport.ToString());
                }
                return true;
            }
        }
    }
}
