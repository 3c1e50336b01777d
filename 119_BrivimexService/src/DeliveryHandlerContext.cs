/*
 * Carries one delivery through its handling and is the handler's only channel back to the bus. It
 * exposes the delivery, its endpoint, culture, user and trace ID. It resolves the principal on
 * demand and wraps every reply so that it carries the delivery's trace ID. A periodic reporter
 * sends progress replies after a start call until it is cancelled or the context is disposed. The
 * Event, State and Information emit methods only work when the endpoint is a local one, and
 * otherwise they throw. Event emits also carry the delivery's user.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Brivimex.Authentication;
using Brivimex.Bus.Mqtt;
using Brivimex.Bus.Mqtt.Payload;
using Brivimex.License;
using static System.FormattableString;

namespace Brivimex.Service
{
    internal class DeliveryHandlerContext : Disposable,
                                            IDeliveryHandlerContext
    {
        /// <summary>
        /// Delay before the first automatic progress reply after ProgressReportingStart.
        /// </summary>
        private static readonly TimeSpan InitialProgressDelay = TimeSpan.FromMilliseconds(500);
        /// <summary>
        /// Gap between automatic progress replies once reporting is running.
        /// </summary>
        private static readonly TimeSpan ProgressInterval = TimeSpan.FromSeconds(1);
        private readonly IUserPrincipalResolver _userPrincipalResolver;
        /// <summary>
        /// Created stopped in the constructor. It only sends progress after ProgressReportingStart.
        /// </summary>
        private readonly AsyncPeriodic _progressReporter;


        public DeliveryHandlerContext(IEndpoint endpoint, MqttDelivery delivery, IUserPrincipalResolver userPrincipalResolver, ILicenseProvider licenseProvider)
        {
            Endpoint = endpoint;
            Delivery = delivery;
            // A non-blank locale header picks the culture. A locale name that CultureInfo does not
            // know makes the constructor throw. Without a locale header, the current thread
            // culture is used.
            Culture = Delivery.Header.Locale.IsNotNullOrWhitespace() ? new System.Globalization.CultureInfo(Delivery.Header.Locale) : System.Globalization.CultureInfo.CurrentCulture;
            _userPrincipalResolver = userPrincipalResolver;
            License = licenseProvider;
            // ReportProgress is the callback run on each interval tick.
            _progressReporter = new AsyncPeriodic(ProgressInterval, ReportProgress);
        }


        /// <summary>
        /// Disposing the context stops the reporter, so no progress replies follow once handling
        /// has ended.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _progressReporter.Dispose();
        }


        /// <summary>
        /// Null when there is no endpoint. The other members dereference Endpoint without checking
        /// it.
        /// </summary>
        public IServiceProvider ServiceProvider => Endpoint?.Context.ServiceProvider;
        public IEndpoint Endpoint { get; }
        public MqttDelivery Delivery { get; }
        public System.Globalization.CultureInfo Culture { get; }
        public string User => Delivery.Header.User;
        public string TraceID => Delivery.TraceID;


        /// <summary>
        /// Resolves by the user name in the delivery header. It returns null if no resolver was
        /// supplied, and DeliveryHandler treats that as forbidden.
        /// </summary>
        public async Task<IUserPrincipal> PrincipalGet()
        {
            return _userPrincipalResolver.IsNotNull()
                 ? await _userPrincipalResolver.PrincipalResolve(Delivery.Header.User)
                 : null;
        }


        public ILicenseProvider License { get; }


        public void ProgressReportingStart()
        {
            // Periodic replies begin after InitialProgressDelay and then repeat every
            // ProgressInterval.
            _progressReporter.Start(InitialProgressDelay);
        }


        public void ProgressReportingCancel()
        {
            // Stops the periodic replies without disposing the reporter.
            _progressReporter.Cancel();
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public async Task<Boolean> TryRespond<T>(T payload, MqttResultState resultState = MqttResultState.Ok, PublishParameters parameters = null)
        {
            // Each reply overload forwards to the bus client with the delivery it answers, and
            // stamps the delivery's trace ID into the publish parameters so the reply can be
            // matched to the request.
            return await Endpoint.Context.Client.TryRespond(Delivery, payload, resultState, parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public async Task<Boolean> TryRespondOk(PublishParameters parameters = null)
        {
            return await Endpoint.Context.Client.TryRespondOk(Delivery, parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public async Task<Boolean> TryRespondOk<T>(T payload, PublishParameters parameters = null)
        {
            return await Endpoint.Context.Client.TryRespondOk<T>(Delivery, payload, parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public async Task<Boolean> TryRespondRejected(PublishParameters parameters = null)
        {
            return await Endpoint.Context.Client.TryRespondRejected(Delivery, parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public async Task<Boolean> TryRespondError(PublishParameters parameters = null)
        {
            return await Endpoint.Context.Client.TryRespondError(Delivery, parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public async Task<Boolean> TryRespondError(String message,
                                                 Exception exception = null,
                                                 PublishParameters parameters = null)
        {
            // The message and the optional exception go to the client as error details, along with
            // the trace ID.
            return await Endpoint.Context.Client.TryRespondError(Delivery, message, exception: exception, parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public async Task<Boolean> TryRespondInternalError(PublishParameters parameters = null)
        {
            return await Endpoint.Context.Client.TryRespondInternalError(Delivery, parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public async Task<Boolean> TryRespondInternalError(String message,
                                                         Exception exception = null,
                                                         PublishParameters parameters = null)
        {
            return await Endpoint.Context.Client.TryRespondInternalError(Delivery, message, exception: exception, parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public async Task<Boolean> TryRespondForbidden(PublishParameters parameters = null)
        {
            return await Endpoint.Context.Client.TryRespondForbidden(Delivery, parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public async Task<Boolean> TryRespondForbidden(String message,
                                                     Exception exception = null,
                                                     PublishParameters parameters = null)
        {
            // This overload is what DeliveryHandler uses to explain permission, licence and
            // exception refusals.
            return await Endpoint.Context.Client.TryRespondForbidden(Delivery, message, exception: exception, parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public async Task<Boolean> TryRespondForbidden<T>(T payload, PublishParameters parameters = null)
        {
            return await Endpoint.Context.Client.TryRespondForbidden<T>(Delivery, payload, parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public async Task<Boolean> TryReportProgress(RequestProgressPayload progress = null, PublishParameters parameters = null)
        {
            // A manual progress reply resets the periodic reporter's interval before it is sent.
            _progressReporter.ResetInterval();
            return await Endpoint.Context.Client.TryReportProgress(Delivery, progress, parameters.WithTraceID(Delivery.TraceID));
        }


        /// <summary>
        /// A property, so each access creates a new exception instance to throw.
        /// </summary>
        private static Exception SupportedForLocalEndpointOnly => new NotSupportedException("supported for local endpoint only");


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Task EventEmit(MqttMessage message, PublishParameters parameters = null)
        {
            // Emitting needs an ILocalEndpoint. For any other endpoint type, this throws
            // NotSupportedException before anything is published.
            if (!(Endpoint is ILocalEndpoint endpoint)) throw SupportedForLocalEndpointOnly;
            // Events carry both the delivery's user and its trace ID, so downstream consumers see
            // who caused them.
            return endpoint.EventEmit(message,
                                      parameters.WithUser(Delivery.Header.User)
                                                .WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Task EventEmit<T>(T payload, PublishParameters parameters = null)
        {
            if (!(Endpoint is ILocalEndpoint endpoint)) throw SupportedForLocalEndpointOnly;
            return endpoint.EventEmit(payload,
                                      parameters.WithUser(Delivery.Header.User)
                                                .WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Task EventEmit(String name,
                              PublishParameters parameters = null)
        {
            if (!(Endpoint is ILocalEndpoint endpoint)) throw SupportedForLocalEndpointOnly;
            return endpoint.EventEmit(name,
                                      parameters.WithUser(Delivery.Header.User)
                                                .WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Task EventEmit<T>((String Name, T Payload) namedPayload,
                                 PublishParameters parameters = null)
        {
            if (!(Endpoint is ILocalEndpoint endpoint)) throw SupportedForLocalEndpointOnly;
            return endpoint.EventEmit(namedPayload,
                                      parameters.WithUser(Delivery.Header.User)
                                                .WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Task StateEmit(MqttMessage message,
                              PublishParameters parameters = null)
        {
            if (!(Endpoint is ILocalEndpoint endpoint)) throw SupportedForLocalEndpointOnly;
            // State emits carry only the trace ID, and not the user.
            return endpoint.StateEmit(message,
                                      parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Task StateEmit<T>(T payload,
                                 PublishParameters parameters = null)
        {
            if (!(Endpoint is ILocalEndpoint endpoint)) throw SupportedForLocalEndpointOnly;
            return endpoint.StateEmit(payload,
                                      parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Task StateEmit(String name,
                              PublishParameters parameters = null)
        {
            if (!(Endpoint is ILocalEndpoint endpoint)) throw SupportedForLocalEndpointOnly;
            return endpoint.StateEmit(name,
                                      parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Task StateEmit<T>((String Name, T Payload) namedPayload,
                                 PublishParameters parameters = null)
        {
            if (!(Endpoint is ILocalEndpoint endpoint)) throw SupportedForLocalEndpointOnly;
            return endpoint.StateEmit(namedPayload,
                                      parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Task StateClear()
        {
            if (!(Endpoint is ILocalEndpoint endpoint)) throw SupportedForLocalEndpointOnly;
            // Clearing takes no parameters, so nothing from the delivery is attached.
            return endpoint.StateClear();
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Task InformationEmit(MqttMessage message,
                              PublishParameters parameters = null)
        {
            if (!(Endpoint is ILocalEndpoint endpoint)) throw SupportedForLocalEndpointOnly;
            // Information emits, like state emits, add only the trace ID.
            return endpoint.InformationEmit(message,
                                      parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Task InformationEmit<T>(T payload,
                                 PublishParameters parameters = null)
        {
            if (!(Endpoint is ILocalEndpoint endpoint)) throw SupportedForLocalEndpointOnly;
            return endpoint.InformationEmit(payload,
                                      parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Task InformationEmit(String name,
                              PublishParameters parameters = null)
        {
            if (!(Endpoint is ILocalEndpoint endpoint)) throw SupportedForLocalEndpointOnly;
            return endpoint.InformationEmit(name,
                                      parameters.WithTraceID(Delivery.TraceID));
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Task InformationEmit<T>((String Name, T Payload) namedPayload,
                                 PublishParameters parameters = null)
        {
            if (!(Endpoint is ILocalEndpoint endpoint)) throw SupportedForLocalEndpointOnly;
            return endpoint.InformationEmit(namedPayload,
                                      parameters.WithTraceID(Delivery.TraceID));
        }



        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Task InformationClear()
        {
            if (!(Endpoint is ILocalEndpoint endpoint)) throw SupportedForLocalEndpointOnly;
            return endpoint.InformationClear();
        }


        /// <summary>
        /// Callback of the periodic reporter. It sends a progress reply with no payload or
        /// parameters.
        /// </summary>
        private async Task ReportProgress()
        {
            await Endpoint.Context.Client.TryReportProgress(Delivery);
        }
    }
}
