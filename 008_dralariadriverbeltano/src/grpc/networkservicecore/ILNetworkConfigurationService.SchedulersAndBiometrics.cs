/*
 * Sends unary RPCs of the network configuration service, covering vehicle locking, hot-key checks,
 * task schedulers, workplace module duplication, employee biometrics, biometrics data providers
 * and Ebs synchronization. Each RPC has a blocking and an asynchronous form. Each form has a
 * convenience overload that takes optional headers, a deadline and a cancellation token, wraps
 * them in a CallOptions, and forwards to the overload that takes CallOptions. That overload passes
 * the RPC's method descriptor, a null host, the options and the request to the CallInvoker
 * inherited from ClientBase. The class keeps no state of its own beyond that invoker, so the calls
 * have no required order.
 */
using grpc = global::Grpc.Core;

namespace dralaria.driver.beltano.grpc.networkservicecore {
  public static partial class ILNetworkConfigurationService {
    public partial class ILNetworkConfigurationServiceClient : grpc::ClientBase<ILNetworkConfigurationServiceClient> {
      /// <summary>
      /// Blocking convenience form of the vehicle lock RPC. Every argument except the request may
      /// be left out: null headers send no extra metadata, a null deadline sets no time limit, and
      /// the default token never cancels.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.LockAcsVehiclesResponse LockAcsVehicles(global::dralaria.driver.beltano.grpc.networkservicecore.LockAcsVehiclesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Packs the three loose arguments into one CallOptions, so the blocking and async paths
        // build their per-call settings the same way. For example, a call with only a request
        // becomes CallOptions(null, null, default), which behaves like an empty options value.
        return LockAcsVehicles(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Core blocking overload. Subclasses or test doubles that need to intercept this RPC should
      /// override this overload, because the convenience overload above routes through it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.LockAcsVehiclesResponse LockAcsVehicles(global::dralaria.driver.beltano.grpc.networkservicecore.LockAcsVehiclesRequest request, grpc::CallOptions options) {
        // BlockingUnaryCall holds the calling thread until the server replies, then returns the
        // deserialized response. A non-OK status, such as an elapsed deadline or a cancelled
        // token, surfaces as an RpcException rather than a null result. The null argument is the
        // host, which leaves the channel's own target in use.
        return CallInvoker.BlockingUnaryCall(__Method_LockAcsVehicles, null, options, request);
      }
      /// <summary>
      /// Asynchronous convenience form. It returns as soon as the call starts, and the caller
      /// awaits the returned AsyncUnaryCall for the response.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.LockAcsVehiclesResponse> LockAcsVehiclesAsync(global::dralaria.driver.beltano.grpc.networkservicecore.LockAcsVehiclesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Same packing of headers, deadline and token as the blocking path. The only difference
        // between the two families is the invoker method they end in.
        return LockAcsVehiclesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Core async overload. The returned AsyncUnaryCall owns the in-flight call, so callers that
      /// do not await it to completion should dispose it to release the call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.LockAcsVehiclesResponse> LockAcsVehiclesAsync(global::dralaria.driver.beltano.grpc.networkservicecore.LockAcsVehiclesRequest request, grpc::CallOptions options) {
        // AsyncUnaryCall starts the RPC without blocking. Awaiting the result yields the response,
        // or throws RpcException when the call ends with a non-OK status. Response headers and the
        // final status are also available on the returned object.
        return CallInvoker.AsyncUnaryCall(__Method_LockAcsVehicles, null, options, request);
      }
      /// <summary>
      /// Blocking convenience form of the CheckRezeredHotKeys RPC. A deadline here bounds the whole
      /// round trip. For example, DateTime.UtcNow.AddSeconds(5) makes the call fail with
      /// DeadlineExceeded if no reply arrives within five seconds.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.CheckRezeredHotKeysResponse CheckRezeredHotKeys(global::dralaria.driver.beltano.grpc.networkservicecore.CheckRezeredHotKeysRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return CheckRezeredHotKeys(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking core overload for CheckRezeredHotKeys, virtual so a mock can return a canned
      /// response without a channel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.CheckRezeredHotKeysResponse CheckRezeredHotKeys(global::dralaria.driver.beltano.grpc.networkservicecore.CheckRezeredHotKeysRequest request, grpc::CallOptions options) {
        // The descriptor __Method_CheckRezeredHotKeys supplies the full method name and the
        // marshallers for the request and response, so it selects which remote method this request
        // reaches.
        return CallInvoker.BlockingUnaryCall(__Method_CheckRezeredHotKeys, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.CheckRezeredHotKeysResponse> CheckRezeredHotKeysAsync(global::dralaria.driver.beltano.grpc.networkservicecore.CheckRezeredHotKeysRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Forwards to the CallOptions overload. Cancelling the token after the call starts aborts
        // it, and the awaited task then throws RpcException with status Cancelled.
        return CheckRezeredHotKeysAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.CheckRezeredHotKeysResponse> CheckRezeredHotKeysAsync(global::dralaria.driver.beltano.grpc.networkservicecore.CheckRezeredHotKeysRequest request, grpc::CallOptions options) {
        // Non-blocking counterpart of the blocking call above. It uses the same descriptor, so the
        // server sees the two forms as the same RPC.
        return CallInvoker.AsyncUnaryCall(__Method_CheckRezeredHotKeys, null, options, request);
      }
      /// <summary>
      /// Blocking convenience form of RemoveTaskSchedulers. Its response type is distinct from
      /// SetTaskSchedulers even though both handle task schedulers, so the two cannot be swapped at
      /// a call site.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.RemoveTaskSchedulersResponse RemoveTaskSchedulers(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveTaskSchedulersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Forwards to the CallOptions overload so header, deadline and cancellation handling live
        // in one place per call style.
        return RemoveTaskSchedulers(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.RemoveTaskSchedulersResponse RemoveTaskSchedulers(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveTaskSchedulersRequest request, grpc::CallOptions options) {
        // Uses the __Method_RemoveTaskSchedulers descriptor. Pairing it with the wrong request
        // type would not compile, because the descriptor's generic types must match the request
        // and response.
        return CallInvoker.BlockingUnaryCall(__Method_RemoveTaskSchedulers, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.RemoveTaskSchedulersResponse> RemoveTaskSchedulersAsync(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveTaskSchedulersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Async convenience form of the scheduler removal call, delegating to the CallOptions
        // overload below.
        return RemoveTaskSchedulersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.RemoveTaskSchedulersResponse> RemoveTaskSchedulersAsync(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveTaskSchedulersRequest request, grpc::CallOptions options) {
        // Starts the scheduler removal without blocking. The caller decides when to await, so
        // several such calls can be in flight on one channel.
        return CallInvoker.AsyncUnaryCall(__Method_RemoveTaskSchedulers, null, options, request);
      }
      /// <summary>
      /// Blocking convenience form of SetTaskSchedulers. Passing the same request twice makes two
      /// separate round trips, because this client neither caches nor de-duplicates requests.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.SetTaskSchedulersResponse SetTaskSchedulers(global::dralaria.driver.beltano.grpc.networkservicecore.SetTaskSchedulersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Packs the optional arguments and forwards to the CallOptions overload, as every
        // convenience overload here does.
        return SetTaskSchedulers(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.SetTaskSchedulersResponse SetTaskSchedulers(global::dralaria.driver.beltano.grpc.networkservicecore.SetTaskSchedulersRequest request, grpc::CallOptions options) {
        // Blocks until SetTaskSchedulers completes. On a network failure the caller receives an
        // RpcException, commonly with status Unavailable, and the client does not retry.
        return CallInvoker.BlockingUnaryCall(__Method_SetTaskSchedulers, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.SetTaskSchedulersResponse> SetTaskSchedulersAsync(global::dralaria.driver.beltano.grpc.networkservicecore.SetTaskSchedulersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Async convenience form of SetTaskSchedulers. It forwards the headers, deadline and token
        // unchanged.
        return SetTaskSchedulersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.SetTaskSchedulersResponse> SetTaskSchedulersAsync(global::dralaria.driver.beltano.grpc.networkservicecore.SetTaskSchedulersRequest request, grpc::CallOptions options) {
        // Async core for SetTaskSchedulers, using the same descriptor as the blocking form at the
        // top of this group.
        return CallInvoker.AsyncUnaryCall(__Method_SetTaskSchedulers, null, options, request);
      }
      /// <summary>
      /// Blocking convenience form of the DublicateWorkplaceModule RPC. The name is used exactly as
      /// the service defines it, so renaming the method here would not match the descriptor's
      /// remote name.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.DublicateWorkplaceModuleResponse DublicateWorkplaceModule(global::dralaria.driver.beltano.grpc.networkservicecore.DublicateWorkplaceModuleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Wraps headers, deadline and token into CallOptions and forwards to the core overload.
        return DublicateWorkplaceModule(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.DublicateWorkplaceModuleResponse DublicateWorkplaceModule(global::dralaria.driver.beltano.grpc.networkservicecore.DublicateWorkplaceModuleRequest request, grpc::CallOptions options) {
        // Routes through __Method_DublicateWorkplaceModule. The null host keeps the call on the
        // channel's configured endpoint.
        return CallInvoker.BlockingUnaryCall(__Method_DublicateWorkplaceModule, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.DublicateWorkplaceModuleResponse> DublicateWorkplaceModuleAsync(global::dralaria.driver.beltano.grpc.networkservicecore.DublicateWorkplaceModuleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Async convenience form of the module duplication call. It returns immediately with a
        // call object to await.
        return DublicateWorkplaceModuleAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.DublicateWorkplaceModuleResponse> DublicateWorkplaceModuleAsync(global::dralaria.driver.beltano.grpc.networkservicecore.DublicateWorkplaceModuleRequest request, grpc::CallOptions options) {
        // Async core for DublicateWorkplaceModule. A failure shows up only when the returned call
        // is awaited, not when this method returns.
        return CallInvoker.AsyncUnaryCall(__Method_DublicateWorkplaceModule, null, options, request);
      }
      /// <summary>
      /// Blocking convenience form of AddEmployeeBiometric, the first of the employee biometric
      /// calls that follow (add, save, remove, update status).
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddEmployeeBiometricResponse AddEmployeeBiometric(global::dralaria.driver.beltano.grpc.networkservicecore.AddEmployeeBiometricRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Forwards to the CallOptions overload. Metadata passed here travels as request headers,
        // for example an authorization entry the server may require.
        return AddEmployeeBiometric(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddEmployeeBiometricResponse AddEmployeeBiometric(global::dralaria.driver.beltano.grpc.networkservicecore.AddEmployeeBiometricRequest request, grpc::CallOptions options) {
        // Blocking core for adding one employee biometric, dispatched through its own descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_AddEmployeeBiometric, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.AddEmployeeBiometricResponse> AddEmployeeBiometricAsync(global::dralaria.driver.beltano.grpc.networkservicecore.AddEmployeeBiometricRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Async convenience form of AddEmployeeBiometric. It builds the CallOptions the same way
        // as the blocking form.
        return AddEmployeeBiometricAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.AddEmployeeBiometricResponse> AddEmployeeBiometricAsync(global::dralaria.driver.beltano.grpc.networkservicecore.AddEmployeeBiometricRequest request, grpc::CallOptions options) {
        // Starts the add call asynchronously and hands back the AsyncUnaryCall without waiting for
        // the server.
        return CallInvoker.AsyncUnaryCall(__Method_AddEmployeeBiometric, null, options, request);
      }
      /// <summary>
      /// Blocking convenience form of SaveEmployeeBiometrics, which is separate from the single add
      /// call above and has its own request and response types.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.SaveEmployeeBiometricsResponse SaveEmployeeBiometrics(global::dralaria.driver.beltano.grpc.networkservicecore.SaveEmployeeBiometricsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Forwards with the packed CallOptions.
        return SaveEmployeeBiometrics(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.SaveEmployeeBiometricsResponse SaveEmployeeBiometrics(global::dralaria.driver.beltano.grpc.networkservicecore.SaveEmployeeBiometricsRequest request, grpc::CallOptions options) {
        // Blocks until the save completes. The whole request is serialized by the descriptor's
        // marshaller before it is sent, so a large request costs that time up front.
        return CallInvoker.BlockingUnaryCall(__Method_SaveEmployeeBiometrics, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.SaveEmployeeBiometricsResponse> SaveEmployeeBiometricsAsync(global::dralaria.driver.beltano.grpc.networkservicecore.SaveEmployeeBiometricsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Async convenience form of SaveEmployeeBiometrics.
        return SaveEmployeeBiometricsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.SaveEmployeeBiometricsResponse> SaveEmployeeBiometricsAsync(global::dralaria.driver.beltano.grpc.networkservicecore.SaveEmployeeBiometricsRequest request, grpc::CallOptions options) {
        // Non-blocking save. Awaiting the returned call gives the SaveEmployeeBiometricsResponse
        // or throws on a non-OK status.
        return CallInvoker.AsyncUnaryCall(__Method_SaveEmployeeBiometrics, null, options, request);
      }
      /// <summary>
      /// Blocking convenience form of RemoveEmployeeBiometric, mirroring the add call with its own
      /// request and response types.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.RemoveEmployeeBiometricResponse RemoveEmployeeBiometric(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveEmployeeBiometricRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Forwards the optional arguments as CallOptions.
        return RemoveEmployeeBiometric(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.RemoveEmployeeBiometricResponse RemoveEmployeeBiometric(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveEmployeeBiometricRequest request, grpc::CallOptions options) {
        // Blocking removal through __Method_RemoveEmployeeBiometric. The caller receives the
        // server's reply unchanged.
        return CallInvoker.BlockingUnaryCall(__Method_RemoveEmployeeBiometric, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.RemoveEmployeeBiometricResponse> RemoveEmployeeBiometricAsync(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveEmployeeBiometricRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Async convenience form of the removal call.
        return RemoveEmployeeBiometricAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.RemoveEmployeeBiometricResponse> RemoveEmployeeBiometricAsync(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveEmployeeBiometricRequest request, grpc::CallOptions options) {
        // Async removal. The response is available only through the returned AsyncUnaryCall.
        return CallInvoker.AsyncUnaryCall(__Method_RemoveEmployeeBiometric, null, options, request);
      }
      /// <summary>
      /// Blocking convenience form of UpdateStatusEmployeeBiometrics, the last of the employee
      /// biometric calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.UpdateStatusEmployeeBiometricsResponse UpdateStatusEmployeeBiometrics(global::dralaria.driver.beltano.grpc.networkservicecore.UpdateStatusEmployeeBiometricsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Wraps the optional arguments into CallOptions and forwards.
        return UpdateStatusEmployeeBiometrics(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.UpdateStatusEmployeeBiometricsResponse UpdateStatusEmployeeBiometrics(global::dralaria.driver.beltano.grpc.networkservicecore.UpdateStatusEmployeeBiometricsRequest request, grpc::CallOptions options) {
        // Blocking status update, sent through its own descriptor like every other RPC here.
        return CallInvoker.BlockingUnaryCall(__Method_UpdateStatusEmployeeBiometrics, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.UpdateStatusEmployeeBiometricsResponse> UpdateStatusEmployeeBiometricsAsync(global::dralaria.driver.beltano.grpc.networkservicecore.UpdateStatusEmployeeBiometricsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Async convenience form of the status update.
        return UpdateStatusEmployeeBiometricsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.UpdateStatusEmployeeBiometricsResponse> UpdateStatusEmployeeBiometricsAsync(global::dralaria.driver.beltano.grpc.networkservicecore.UpdateStatusEmployeeBiometricsRequest request, grpc::CallOptions options) {
        // Starts the status update without blocking the caller.
        return CallInvoker.AsyncUnaryCall(__Method_UpdateStatusEmployeeBiometrics, null, options, request);
      }
      /// <summary>
      /// Blocking convenience form of AddBiometricsDataProvider, the first of the add, save and
      /// remove calls for biometrics data providers.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddBiometricsDataProviderResponse AddBiometricsDataProvider(global::dralaria.driver.beltano.grpc.networkservicecore.AddBiometricsDataProviderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Forwards to the CallOptions overload.
        return AddBiometricsDataProvider(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddBiometricsDataProviderResponse AddBiometricsDataProvider(global::dralaria.driver.beltano.grpc.networkservicecore.AddBiometricsDataProviderRequest request, grpc::CallOptions options) {
        // Blocks for the provider add. Errors arrive as RpcException carrying the server's status
        // code and detail.
        return CallInvoker.BlockingUnaryCall(__Method_AddBiometricsDataProvider, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.AddBiometricsDataProviderResponse> AddBiometricsDataProviderAsync(global::dralaria.driver.beltano.grpc.networkservicecore.AddBiometricsDataProviderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Async convenience form of the provider add.
        return AddBiometricsDataProviderAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.AddBiometricsDataProviderResponse> AddBiometricsDataProviderAsync(global::dralaria.driver.beltano.grpc.networkservicecore.AddBiometricsDataProviderRequest request, grpc::CallOptions options) {
        // Async provider add, returning the in-flight call.
        return CallInvoker.AsyncUnaryCall(__Method_AddBiometricsDataProvider, null, options, request);
      }
      /// <summary>
      /// Blocking convenience form of SaveBiometricsDataProvider.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.SaveBiometricsDataProviderResponse SaveBiometricsDataProvider(global::dralaria.driver.beltano.grpc.networkservicecore.SaveBiometricsDataProviderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Forwards with packed CallOptions.
        return SaveBiometricsDataProvider(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.SaveBiometricsDataProviderResponse SaveBiometricsDataProvider(global::dralaria.driver.beltano.grpc.networkservicecore.SaveBiometricsDataProviderRequest request, grpc::CallOptions options) {
        // Blocking provider save through __Method_SaveBiometricsDataProvider.
        return CallInvoker.BlockingUnaryCall(__Method_SaveBiometricsDataProvider, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.SaveBiometricsDataProviderResponse> SaveBiometricsDataProviderAsync(global::dralaria.driver.beltano.grpc.networkservicecore.SaveBiometricsDataProviderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Async convenience form of the provider save.
        return SaveBiometricsDataProviderAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.SaveBiometricsDataProviderResponse> SaveBiometricsDataProviderAsync(global::dralaria.driver.beltano.grpc.networkservicecore.SaveBiometricsDataProviderRequest request, grpc::CallOptions options) {
        // Async provider save. Dispose the returned call if it is abandoned before completion.
        return CallInvoker.AsyncUnaryCall(__Method_SaveBiometricsDataProvider, null, options, request);
      }
      /// <summary>
      /// Blocking convenience form of RemoveBiometricsDataProvider.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.RemoveBiometricsDataProviderResponse RemoveBiometricsDataProvider(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveBiometricsDataProviderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Forwards to the CallOptions overload.
        return RemoveBiometricsDataProvider(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.RemoveBiometricsDataProviderResponse RemoveBiometricsDataProvider(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveBiometricsDataProviderRequest request, grpc::CallOptions options) {
        // Blocking provider removal through its own descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_RemoveBiometricsDataProvider, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.RemoveBiometricsDataProviderResponse> RemoveBiometricsDataProviderAsync(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveBiometricsDataProviderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Async convenience form of the provider removal.
        return RemoveBiometricsDataProviderAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.RemoveBiometricsDataProviderResponse> RemoveBiometricsDataProviderAsync(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveBiometricsDataProviderRequest request, grpc::CallOptions options) {
        // Async provider removal, returning the in-flight call for the caller to await.
        return CallInvoker.AsyncUnaryCall(__Method_RemoveBiometricsDataProvider, null, options, request);
      }
      /// <summary>
      /// Blocking convenience form of SynchronizeEbs. A long-running synchronization holds the
      /// calling thread for its whole duration, so a deadline or the async form avoids an unbounded
      /// wait.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.SynchronizeEbsResponse SynchronizeEbs(global::dralaria.driver.beltano.grpc.networkservicecore.SynchronizeEbsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Packs the optional arguments and forwards.
        return SynchronizeEbs(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.SynchronizeEbsResponse SynchronizeEbs(global::dralaria.driver.beltano.grpc.networkservicecore.SynchronizeEbsRequest request, grpc::CallOptions options) {
        // Blocks until SynchronizeEbs replies or fails.
        return CallInvoker.BlockingUnaryCall(__Method_SynchronizeEbs, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.SynchronizeEbsResponse> SynchronizeEbsAsync(global::dralaria.driver.beltano.grpc.networkservicecore.SynchronizeEbsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Async convenience form of SynchronizeEbs, which suits callers that must not block during
        // synchronization.
        return SynchronizeEbsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.SynchronizeEbsResponse> SynchronizeEbsAsync(global::dralaria.driver.beltano.grpc.networkservicecore.SynchronizeEbsRequest request, grpc::CallOptions options) {
        // Async SynchronizeEbs. Cancelling the token passed in ends the call with status
        // Cancelled.
        return CallInvoker.AsyncUnaryCall(__Method_SynchronizeEbs, null, options, request);
      }
      /// <summary>
      /// Blocking convenience form of the terminal add RPC. Like the others, it packs headers,
      /// deadline and token into CallOptions and forwards to the overload of the same name that
      /// takes CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddKoneTerminalResponse AddKoneTerminal(global::dralaria.driver.beltano.grpc.networkservicecore.AddKoneTerminalRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return AddKoneTerminal(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
    }
  }
}
