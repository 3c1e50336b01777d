/*
 * Wraps one handler delegate with the gatekeeping that runs before it: an optional invocation
 * filter, skipping of expired deliveries, license feature checks and permission checks. Each of
 * these can end handling early, and the last two send a forbidden response when they do. When all
 * pass, the delegate runs, with optional progress reporting and timing. Exceptions it throws are
 * turned into error, forbidden, rejected or internal-error responses. Handle returns true only
 * when the delegate completes without throwing.
 */
using Brivimex.Authentication;
using FluentValidation;
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using Brivimex.Service.Exceptions;
using Brivimex.Bus.Mqtt;
using Brivimex.Authorization;

namespace Brivimex.Service;

internal class DeliveryHandler : IDeliveryHandler
{
    private readonly Func<IDeliveryHandlerContext, Task> _handler;
    private readonly string _handlingOperation;
    private readonly DeliveryHandlerParametersResolved _parameters;

    public DeliveryHandler(Func<IDeliveryHandlerContext, Task> handler, string handlingOperation, DeliveryHandlerParameters parameters)
    {
        _handler = handler;
        _handlingOperation = handlingOperation;
        // Parameters are resolved once, together with the operation name, so every Handle call
        // reuses the same filter, flags and requirement lists.
        _parameters = new DeliveryHandlerParametersResolved(parameters, _handlingOperation);
    }

    /// <summary>
    /// This is the object the delegate is bound to, or null when the delegate is a static method.
    /// </summary>
    public object Target => _handler.Target;

    public async Task<bool> Handle(IDeliveryHandlerContext context)
    {
        var result = default(bool);

        // With no filter, every delivery passes. A filter returning false skips the delivery
        // silently, with no response and no log.
        var filtered = _parameters.InvokationFilter?.Invoke(context.Delivery) ?? true;
        if (filtered.IsFalse()) return result;

        // The digest is computed once and reused by every log entry below.
        var deliveryDigest = context.Delivery.DigestGet();

        if (_parameters.IgnoreExpired && context.Delivery.Header.IsExpired())
        {
            context.Endpoint.Logger?.LogDebug("[{handlerMethodName}] ignored expired {@deliveryDigest}", _handler.Method.Name, deliveryDigest);
            return result;
        }

        if (_parameters.LicenseFeaturesRequired.IsNotNullOrEmpty())
        {
            var principal = await context.PrincipalGet();
            // A system principal bypasses the license check. A missing principal does not, so a
            // license provider is still required.
            var skipLicenseCheck = principal?.IsSystem ?? false;
            if (skipLicenseCheck.IsFalse())
            {
                if (context.License.IsNull())
                {
                    context.Endpoint.Logger?.LogWarning("[{handlerMethodName}] license features check required, but no license provider {@deliveryDigest}", _handler.Method.Name, deliveryDigest);
                    await context.TryRespondForbidden();
                    return result;
                }

                if ((await context.License.LicenseFeaturesCheck(_parameters.LicenseFeaturesRequired)).IsFalse())
                {
                    context.Endpoint.Logger?.LogWarning("[{handlerMethodName}] license features check failed with required {@features} for {@deliveryDigest}", _handler.Method.Name, _parameters.LicenseFeaturesRequired, deliveryDigest);
                    await context.TryRespondForbidden();
                    return result;
                }
            }
        }

        if (_parameters.PermissionsRequired.IsNotNullOrEmpty())
        {
            var principal = await context.PrincipalGet();
            // Unlike the license check, the permission check refuses the request outright when no
            // principal is available.
            if (principal.IsNull())
            {
                context.Endpoint.Logger?.LogWarning("[{handlerMethodName}] permission check required, but no principal {@deliveryDigest}", _handler.Method.Name, deliveryDigest);
                await context.TryRespondForbidden();
                return result;
            }

            var skipPermissionCheck = principal.IsSystem;
            if (skipPermissionCheck.IsFalse())
            { 
                if (principal.PermissionsCheck(_parameters.PermissionsRequired).IsFalse())
                {
                    context.Endpoint.Logger?.LogWarning("[{handlerMethodName}] permission check failed by {name} with required {@permissions} for {@deliveryDigest}", _handler.Method.Name, principal.Name, _parameters.PermissionsRequired.Select(x => new { x.PermissionType, x.PermissionActionType }), deliveryDigest);
                    await context.TryRespondForbidden();
                    return result;
                }
            }
        }

        try
        {
            // Progress reporting starts only when the handler enables it and the sender asked for
            // it.
            if (_parameters.AutoProgressReporting)
                if (context.Delivery.IsProgressRequested) context.ProgressReportingStart();

            var stopwatch = Stopwatch.StartNew();
            await _handler.Invoke(context);
            stopwatch.Stop();

            // This is reached only after the delegate returns; any exception it throws leaves
            // result false.
            result = true;

            // Reporting is cancelled on success and in every catch branch, so no progress keeps
            // running after handling ends.
            context.ProgressReportingCancel();

            context.Endpoint.Logger?.LogTrace("[{handlerMethodName}] handled {@deliveryDigest} by {duration}", _handler.Method.Name, deliveryDigest, stopwatch.Elapsed);
        }
        catch (Exception ex) when (ex is Newtonsoft.Json.JsonException || ex is InvalidOperationException || ex is ValidationException || ex is System.ComponentModel.DataAnnotations.ValidationException)
        {
            // Malformed JSON, invalid operations and validation failures from either validation
            // library count as bad input and are answered with an error carrying the exception
            // message.
            context.ProgressReportingCancel();

            await context.TryRespondError(ex.Message, ex);
            context.Endpoint.Logger?.LogError(ex, "[{handlerMethodName}] invalid arguments {@deliveryDigest}", _handler.Method.Name, deliveryDigest);
        }
        catch (SecurityException ex)
        {
            context.ProgressReportingCancel();

            // A security exception thrown inside the handler gets the same forbidden response as a
            // failed check above.
            context.Endpoint.Logger?.LogWarning("[{handlerMethodName}] forbidden with {message}", _handler.Method.Name, ex.Message);
            await context.TryRespondForbidden();
        }
        catch (RejectedException ex)
        {
            context.ProgressReportingCancel();

            context.Endpoint.Logger?.LogWarning("[{handlerMethodName}] rejected with {message}", _handler.Method.Name, ex.Message);
            // Rejections are answered without a reason.
            await context.TryRespondRejected(null);
        }
        catch (Exception ex)
        {
            context.ProgressReportingCancel();

            // Any other exception becomes an internal-error response; this general catch has to
            // come after the specific ones.
            await context.TryRespondInternalError(ex.Message, ex);
            context.Endpoint.Logger?.LogError(ex, "[{handlerMethodName}] handling failed {@deliveryDigest}", _handler.Method.Name, deliveryDigest);
        }

        return result;
    }
}
