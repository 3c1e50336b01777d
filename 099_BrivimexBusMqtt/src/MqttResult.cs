/*
 * Wraps the answer delivery to a request, which is null when no answer arrived, and derives from
 * it the result state, status flags, the time elapsed since the request was stamped, and an error
 * payload parsed on demand. MqttResult<TData> adds Data, which either comes ready at construction
 * or is produced once by DataTransform and then cached.
 */
using System;
using System.Json.Serialization;
using Newtonsoft.Json.Linq;
using Brivimex.Bus.Mqtt.Payload;

namespace Brivimex.Bus.Mqtt
{
    public class MqttResult
    {
        public MqttResult(MqttDelivery delivery, MqttMessage request = null)
        {
            Delivery    = delivery;
            Request     = request;
            // Parsed only on the first read of Error, and only if the header Name equals
            // ErrorPayload's JSON type name and the payload converts. Otherwise Error is null.
            _errorPayload   = new Lazy<ErrorPayload>(() => 
                Delivery?.Header.Name == JsonAttributes<ErrorPayload>.TypeName && Delivery.TryGetPayload(out ErrorPayload error)
                ? error
                : null);

            // Fixed at construction. A request header without a Timestamp is measured from
            // default(DateTimeOffset).
            Elapsed     = Request.IsNotNull()
                        ? DateTimeOffset.Now.ToMillisecondsPersision() - (Request.Header.Timestamp ?? default)
                        : TimeSpan.Zero;
        }

        private readonly Lazy<ErrorPayload> _errorPayload;

        public MqttDelivery         Delivery        { get; }
        public MqttMessage          Request         { get; }
        public TimeSpan             Elapsed         { get; }

        public MqttMessageHeader    Header          => Delivery?.Header;
        public JToken               Payload         => Delivery?.Payload;
        public String               Name            => Delivery?.Header.Name;
        /// <summary>
        /// The order matters. No delivery means Timeout, and a retained delivery counts as Ok
        /// whatever its header says. Otherwise the header state is used, or the enum default when
        /// it is unset.
        /// </summary>
        public MqttResultState      ResultState     => Delivery.IsNull()  ? MqttResultState.Timeout
                                                     : Delivery.IsRetained? MqttResultState.Ok 
                                                     : Delivery?.Header.ResultState ?? default;
        public virtual ErrorPayload Error
        {
            get => _errorPayload.Value;
        }

        public T    GetPayload<T>()                     => Delivery.GetPayload<T>();
        public bool TryGetPayload<T>(out T value)       => Delivery.TryGetPayload<T>(out value);

        public bool IsOk                => Delivery.IsNotNull() && (Delivery.IsRetained || Delivery.Header.ResultState == MqttResultState.Ok            );
        public bool IsTimeout           => Delivery.IsNull(                                );
        /// <summary>
        /// When the delivery is null, these comparisons are against null and yield false.
        /// </summary>
        public bool IsError             => Delivery?.Header.ResultState == MqttResultState.Error         ;
        public bool IsInternalError     => Delivery?.Header.ResultState == MqttResultState.InternalError ;
        public bool IsForbidden         => Delivery?.Header.ResultState == MqttResultState.Forbidden     ;
        public bool IsRejected          => Delivery?.Header.ResultState == MqttResultState.Rejected      ;
    }

    public class MqttResult<TData> : MqttResult
    {
        public static readonly Func<MqttDelivery, TData> DataTransformDefault = delivery => delivery.GetPayload<TData>();

        public MqttResult(MqttDelivery delivery, MqttMessage request = null, Func<MqttDelivery, TData> dataTransform = null) : base(delivery, request)
        {
            DataTransform = dataTransform ?? DataTransformDefault;
        }

        /// <summary>
        /// Stores the given data and marks it initialized, so DataTransform, which stays null here,
        /// is never called.
        /// </summary>
        public MqttResult(MqttDelivery delivery, MqttMessage request = null, TData data = default) : base(delivery, request)
        {
            _data = data;
            _isDataInitialized = true;
        }

        /// <summary>
        /// Only the delivery and request are taken from other. Data is recomputed by the given
        /// transform or the default one.
        /// </summary>
        public MqttResult(MqttResult other, Func<MqttDelivery, TData> dataTransform = null) : base(other.Delivery, other.Request)
        {
            DataTransform = dataTransform ?? DataTransformDefault;
        }

        /// <summary>
        /// Copies the cached data as is; DataTransform is copied, so uncached data is transformed on
        /// first read.
        /// </summary>
        public MqttResult(MqttResult<TData> other) : base(other.Delivery, other.Request)
        {
            DataTransform      = other.DataTransform;
            _isDataInitialized = other._isDataInitialized;
            _data              = other._data;
        }

        private         Boolean         _isDataInitialized;
        private         TData           _data;
        private readonly Object         _sync = new Object();

        public             Func<MqttDelivery, TData>      DataTransform { get; }
        public             TData                          Data
        {
            get
            {
                // DataTransform runs once under _sync. If it throws, the flag stays false and the
                // next read calls it again.
                if(!_isDataInitialized)
                lock(_sync)
                if(!_isDataInitialized)
                {
                    _data = DataTransform(Delivery);
                    _isDataInitialized = true;
                }

                return _data;
            }
        }
    }
}
