/*
 * Result envelopes for service calls, plus records that describe a configuration tree and the
 * in/out pairs used to build units from it. ApiResult carries a success flag, error text and error
 * code. ApiResult<T> adds a payload and can take its status from any IApiResult, so a status
 * computed on its own can be attached to a value later. ConfigNode nests through Children;
 * ConfigIn pairs a parent unit with the node to apply, and ConfigOut pairs that parent with the
 * unit produced.
 */
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.primitives.poco.interfaces;
using System;
using System.Collections.Generic;

namespace dralaria.driver.snmp.module.api.models
{
    /// <summary>
    /// Response model for service simple methods
    /// </summary>
    ///<inheritdoc cref="IApiResult"/>
    public record struct ApiResult(
        bool Success,
        string Error,
        int ErrorCode
    ) : IApiResult {

        /// <inheritdoc cref="IApiResult.Success"/>
        public bool Success { get; set; } = Success;

        /// <inheritdoc cref="IApiResult.Error"/>
        public string Error { get; set; } = Error;

        /// <inheritdoc cref="IApiResult.ErrorCode"/>
        public int ErrorCode { get; set; } = ErrorCode;

        /// <summary>
        /// Makes `new ApiResult()` a success: Success true, Error "", ErrorCode 0.
        /// `default(ApiResult)` skips this constructor and still gives Success false and a null
        /// Error.
        /// </summary>
        public ApiResult() : this(true, "", 0) {
        }

        /// <summary>
        /// Copies the three status fields out of any IApiResult implementation into a struct value.
        /// </summary>
        public ApiResult(IApiResult apiResult) : this(
            apiResult.Success,
            apiResult.Error,
            apiResult.ErrorCode
        ) { }
    }

    /// <summary>
    /// Response model for service methods, with result
    /// </summary>
    /// <typeparam name="T">Type of result</typeparam>
    public record struct ApiResult<T>(
        T Result,
        bool Success = true,
        string Error = "",
        int ErrorCode = 0
    ) : IApiResult<T> {

        /// <summary>
        /// Generic result of service method requests
        /// </summary>
        public T Result { get; set; } = Result;

        /// <inheritdoc cref="IApiResult.Success"/>
        public bool Success { get; set; } = Success;

        /// <inheritdoc cref="IApiResult.Error"/>
        public string Error { get; set; } = Error;

        /// <inheritdoc cref="IApiResult.ErrorCode"/>
        public int ErrorCode { get; set; } = ErrorCode;

        public ApiResult(
            T result,
            IApiResult apiResult
        ) : this(
            result,
            apiResult.Success,
            apiResult.Error,
            apiResult.ErrorCode
        ) { }

        /// <summary>
        /// Routes through the (T, IApiResult) constructor with a fresh success status, so the
        /// result is Success true, Error "", ErrorCode 0.
        /// </summary>
        public ApiResult(
            T result  
        ) : this(
            result, 
            (IApiResult)new ApiResult()
        ) { }
    }
    /// <summary>
    /// Settings and Children are stored as passed, with no copy and no null check; a leaf node may
    /// carry any empty or null Children sequence.
    /// </summary>
    public record struct ConfigNode(
        string Name, 
        string InternalType, 
        IDictionary<string, object> Settings, 
        IEnumerable<ConfigNode> Children
    ) {

        public string Name { get; set; } = Name;

        public string InternalType { get; set; } = InternalType;

        public IDictionary<string, object> Settings { get; set; } = Settings;

        public IEnumerable<ConfigNode> Children { get; set; } = Children;
    }

    /// <summary>
    /// Input for building one unit: the parent it attaches to and the config node to apply.
    /// </summary>
    public readonly record struct ConfigIn(
        IUnit Parent,
        ConfigNode Config
    );

    /// <summary>
    /// Output of that build: the same parent and the unit created from the node.
    /// </summary>
    public readonly record struct ConfigOut(
        IUnit Parent,
        IUnit Unit
    );
}
