/*
 * Turns optional handler parameters into fixed values for one handling operation, applying
 * defaults that depend on whether the handler serves an event, a command or a query. The typed
 * subclass adds the data transform and the validation switch.
 */
using System;
using System.Collections.Generic;
using Brivimex.Authorization;
using Brivimex.Bus.Mqtt;
using Brivimex.License;
using static Brivimex.Service.DeliveryHandling;

namespace Brivimex.Service
{
    internal class DeliveryHandlerParametersResolved
    {
        public DeliveryHandlerParametersResolved(DeliveryHandlerParameters parameters,
                                                 String handlingOperation)
        {
            if (parameters.InvokationFilterValue.HasValue)
                InvokationFilter = parameters.InvokationFilterValue;
            // Expiry is only considered for events. It defaults to true there, and for commands
            // and queries it stays false whatever was configured.
            if (handlingOperation == HandlingOperationEvent)
                IgnoreExpired = parameters.IgnoreExpired.HasValue ? parameters.IgnoreExpired : true;
            // Defaults to on only for commands. For example, a query handler with no explicit
            // setting gets false, so its exceptions are not turned into replies.
            AutoProgressReporting = parameters.AutoProgressReporting.HasValue
                                  ? parameters.AutoProgressReporting
                                  : handlingOperation == HandlingOperationCommand;
            // Unset lists stay null. DeliveryHandler reads null as "no requirement" and skips the
            // principal lookup.
            if (parameters.PermissionsRequired.HasValue)
                PermissionsRequired = parameters.PermissionsRequired;
            if (parameters.LicenseFeaturesRequired.HasValue)
                LicenseFeaturesRequired = parameters.LicenseFeaturesRequired;
        }


        public Func<MqttDelivery, Boolean> InvokationFilter { get; }
        public Boolean IgnoreExpired { get; }
        public Boolean AutoProgressReporting { get; }
        public List<(PermissionType PermissionType, PermissionActionType PermissionActionType)> PermissionsRequired { get; }
        public List<LicenseFeatureType> LicenseFeaturesRequired { get; set; }
    }


    /// <summary>
    /// Resolves the typed settings on top of the base resolution.
    /// </summary>
    internal class DeliveryHandlerParametersResolved<TData>
        : DeliveryHandlerParametersResolved
    {
        public DeliveryHandlerParametersResolved(DeliveryHandlerParameters<TData> parameters,
                                                 String handlingOperation)
            : base(parameters, handlingOperation)
        {
            if (parameters.DataTransformValue.HasValue)
                DataTransform = parameters.DataTransformValue;
            // Validation is on unless it was explicitly set to false.
            WithValidation = parameters.WithValidation.HasValue ? parameters.WithValidation : true;
        }


        public Func<MqttDelivery, TData> DataTransform { get; set; }
        public Boolean WithValidation { get; set; }
    }
}
