/*
 * Holds the optional settings that control how a delivery handler runs: the invocation filter,
 * expiry handling, automatic progress reporting, required permissions and required licence
 * features. Each value can be unset, which lets instances be layered with MergeWith and copied.
 * DeliveryHandlerParametersResolved turns the final values into concrete ones.
 */
using System;
using System.Collections.Generic;
using Brivimex.Authorization;
using Brivimex.Bus.Mqtt;
using Brivimex.License;

namespace Brivimex.Service
{
    public class DeliveryHandlerParameters
    {
        public DeliveryHandlerParameters() { }


        /// <summary>
        /// A shallow copy: the permission and feature lists are shared with the source instance.
        /// </summary>
        public DeliveryHandlerParameters(DeliveryHandlerParameters other)
        {
            InvokationFilterValue = other.InvokationFilterValue;
            IgnoreExpired = other.IgnoreExpired;
            AutoProgressReporting = other.AutoProgressReporting;
            PermissionsRequired = other.PermissionsRequired;
            LicenseFeaturesRequired = other.LicenseFeaturesRequired;
        }


        /// <summary>
        /// Internal optional store behind InvokationFilter, so merging and resolving can tell unset
        /// apart from set.
        /// </summary>
        internal OptionalValue<Func<MqttDelivery, Boolean>> InvokationFilterValue { get; set; }
        public OptionalValue<Boolean> IgnoreExpired { get; set; }
        public OptionalValue<Boolean> AutoProgressReporting { get; set; }
        public OptionalValue<List<(PermissionType PermissionType, PermissionActionType PermissionActionType)>> PermissionsRequired { get; set; }
        public OptionalValue<List<LicenseFeatureType>> LicenseFeaturesRequired { get; set; }


        /// <summary>
        /// Assigning a function sets the optional value. Reading an unset filter converts the
        /// default optional.
        /// </summary>
        public Func<MqttDelivery, Boolean> InvokationFilter
        {
            get => InvokationFilterValue.HasValue ? InvokationFilterValue : default(OptionalValue<Func<MqttDelivery, Boolean>>);
            set => InvokationFilterValue = value;
        }


        /// <summary>
        /// Overwrites only the values that are set in other. For example, merging an instance that
        /// only sets IgnoreExpired=false keeps this instance's permissions and filter.
        /// </summary>
        public void MergeWith(DeliveryHandlerParameters other)
        {
            if (other.InvokationFilterValue.HasValue)
                InvokationFilterValue = other.InvokationFilterValue;
            if (other.IgnoreExpired.HasValue)
                IgnoreExpired = other.IgnoreExpired;
            if (other.AutoProgressReporting.HasValue)
                AutoProgressReporting = other.AutoProgressReporting;
            if (other.PermissionsRequired.HasValue)
                PermissionsRequired = other.PermissionsRequired;
            if (other.LicenseFeaturesRequired.HasValue)
                LicenseFeaturesRequired = other.LicenseFeaturesRequired;
        }
    }
}
