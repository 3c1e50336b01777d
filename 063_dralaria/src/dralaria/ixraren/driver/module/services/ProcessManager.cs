/*
 * Runs long device jobs (data upload, data import, configuration upload) in the background, keyed
 * by device UID, and reports their start, progress and outcome as events sent through the router.
 * StartUploadProcess cancels whatever is registered for the UID, starts the worker chosen by
 * process name, and stores it with a continuation that removes the entry only while it still
 * belongs to that run. Each worker sends a start message, forwards progress as it rises, and sends
 * an info or error message from its finally block. All messages pass through PushInfo or PushError
 * to PushMessage, which builds the event and logs rather than throws on failure.
 */
namespace dralaria.ixraren.driver.module.services;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using AutoMapper;

using dralaria.boilerplate.data.service;

using dralaria.primitives.dto;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;

using Drivers.Ixraren.V2;

using Grpc.Core;

using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

using static dralaria.lib.driver.extension.DriverACSExtension;

public class ProcessManager {

    private readonly ILogger                              _logger;
    private readonly IIxrarenRouter                          _router;
    private readonly IDriverContext                       _context;
    private readonly IFactory                             _factory;
    private          IMapper                              _mapper;
    /// <summary>
    /// Resolved from the driver context on every access, not cached.
    /// </summary>
    private          IStringLocalizer                     _localizer => _context.GetService<IStringLocalizer<ProcessManager>>();
    /// <summary>
    /// One entry per device UID; GetProcessId reads it and StartUploadProcess and the completion
    /// continuation write it.
    /// </summary>
    private          ConcurrentDictionary<string, Container> _processes = new ();

    public ProcessManager(
        ILogger<ProcessManager> logger,
        IIxrarenRouter router,
        IDriverContext context,
        IFactory factory,
        IMapper mapper
    ) {
        _logger = logger;
        _router = router;
        _context = context;
        _factory = factory;
        _mapper = mapper;
    }

    public async Task StartUploadProcess(string uid, string processId) {
        var controller = _context.GetDeviceController(uid)
                      ?? throw new RpcException(new Status(StatusCode.NotFound, $"Controller not found for UID: {uid}"));

        // A newer request always supersedes the current one: its token is cancelled and disposed
        // here, and its continuation later finds a different token source and leaves the new entry
        // alone.
        if (_processes.TryRemove(uid, out var processContainer)) {
            processContainer.TokenSource.Cancel();
            processContainer.TokenSource.Dispose();
        }

        var cancellationTokenSource = new CancellationTokenSource();

        // Calling the worker starts it at once; it runs synchronously up to its first await before
        // the switch returns.
        var dataFunction =
            processId switch {
                "UploadData"          => uploadData(uid, controller, cancellationTokenSource.Token),
                "ImportData"          => importData(uid, controller, cancellationTokenSource.Token),
                "UploadConfiguration" => uploadConfig(uid, controller, cancellationTokenSource.Token),
                _ => null
            };

        // An unknown process name ends here, after any previous process for this UID has already
        // been cancelled.
        if (dataFunction is null) {
            _logger.LogWarning("{processId} not supported", processId);
            return;
        }

        // The continuation runs however the worker ends (success, fault or cancellation), so the
        // entry is cleaned up in each case.
        var task =
            dataFunction.ContinueWith(_ => {
                // Reference comparison of the token source proves the entry is still this run's;
                // the KeyValuePair overload of TryRemove then removes only if the stored value is
                // unchanged, so a replacement stored in between survives.
                if (_processes.TryGetValue(uid, out var removed)
                    && removed.TokenSource == cancellationTokenSource
                    && _processes.TryRemove(new KeyValuePair<string, Container>(uid, removed))) {
                    removed.TokenSource.Dispose();
                }
            });
        // The stored task is the continuation, so awaiting it also waits for the cleanup.
        _processes[uid] = new(cancellationTokenSource, task, processId);
    }

    /// <summary>
    /// Returns the name of the process registered for the UID, or null when none is registered or
    /// it has already been cleaned up.
    /// </summary>
    public string GetProcessId(string uid) {
        if (_processes.TryGetValue(uid, out var value)) {
            return value.TaskName;
        }
        return null;
    }

    /// <summary>
    /// Picks the data processor whose AsmName matches the controller's; failures before the try
    /// block fault the task without sending any end message.
    /// </summary>
    private async Task uploadData(string uid, IDeviceController controller, CancellationToken token) {
        // instantiate the DataConsumer from the driver
        var factoryDataProc = _context.GetService<IEnumerable<IFactoryDataProcessor>>()
                                      .FirstOrDefault(x => x.AsmName == controller.AsmName)
                           ?? throw new RpcException(new Status(StatusCode.Internal, $"Cannot get instance of IFactoryDataProcessos for UID: {uid}"));

        var dataConsumer = factoryDataProc.CreateConsumer(uid)
                        ?? throw new RpcException(new Status(StatusCode.Internal, $"Cannot create instance of IDataConsumer for UID: {uid}"));

        // success and the last progression are read in finally to choose and word the closing
        // message.
        var success = true;
        Progression progression = null;
        try {
            // Messages use CancellationToken.None so that cancelling the process does not also
            // suppress its notifications.
            await PushInfo(uid, _localizer["start_upload_data"], CancellationToken.None);

            var prevProgress = 0f;

            // Cancelling the token ends the stream with an exception, which the catch below turns
            // into an error outcome.
            await foreach(var progress in dataConsumer.Upload(uid, token)) {
                _logger.LogDebug("[{call}] Progress: {progress}. Uid: {uid}", nameof(uploadData), progress, uid);
                // Failures accumulate: one errored item marks the whole run failed even if later
                // items succeed.
                success &= progress.Error == boilerplate.data.enumeration.DataError.NONE;
                // Keeps only the latest item; its Description becomes the suffix of the closing
                // message.
                progression = _mapper.Map<Progression>(progress);

                // Only a strictly higher percentage is pushed, so 10, 10, 25 sends two messages;
                // starting at 0 means a 0% item is never sent.
                if (prevProgress < progress.Percentage) {
                    prevProgress = progress.Percentage;
                    var settings = new IxrarenSettings<object>();
                    settings.SetProgress(
                        progress.Percentage,
                        progress.Error == boilerplate.data.enumeration.DataError.NONE
                        ? ""
                        : progress.Description
                    );

                    await PushInfo(uid, _localizer["progress_upload_data", progress.Percentage], settings, CancellationToken.None);
                }
            }
        } catch(Exception e) {
            success = false;
            _logger.LogError(e, "[{call}] UploadData error: {uid}", nameof(uploadData), uid);
            // This record is only logged; the closing message still takes its suffix from the last
            // streamed progression, if any.
            var failure = new Progression() {
                Percentage  = 100,
                IsDone      = true,
                IsError     = true,
                Description = e.Message
            };

            _logger.LogDebug("[{call}] Progress: {progress}. Uid: {uid}", nameof(uploadData), failure, uid);
        } finally {
            // Chooses the localization key by outcome, e.g. a failed run uses
            // end_upload_data_with_error.
            var loc = success ? "end_upload_data" : "end_upload_data_with_error";
            var message = new StringBuilder(_localizer[loc]);

            // A non-blank description is appended after ". ", e.g. "<end text>. <description>".
            if (!string.IsNullOrWhiteSpace(progression?.Description)) {
                message.Append($". {progression.Description}");
            }

            var description = message.ToString();

            if (success) {
                await PushInfo(uid, description, CancellationToken.None);
            } else {
                await PushError(uid, description, CancellationToken.None);
            }
        }
    }

    /// <summary>
    /// Same flow as uploadData, but the stream comes from the controller and its Error is a string;
    /// any non-empty Error marks the run failed.
    /// </summary>
    private async Task uploadConfig(string uid, IDeviceController controller, CancellationToken token) {
        var success = true;
        Progression progression = null;
        try {
            await PushInfo(uid, _localizer["start_upload_config"], CancellationToken.None);
            var prevProgress = 0f;
            await foreach(var progress in controller.UploadConfiguration(uid, token)) {
                _logger.LogDebug("[{call}] Progress: {progress}. Uid: {uid}", nameof(uploadConfig), progress, uid);
                success &= string.IsNullOrEmpty(progress.Error);
                progression = _mapper.Map<Progression>(progress);
                if (prevProgress < progress.Percent) {
                    prevProgress = progress.Percent;
                    var settings = new IxrarenSettings<object>();
                    // The error string is passed through as is; uploadData substitutes an empty
                    // string or the description instead.
                    settings.SetProgress(
                        progress.Percent,
                        progress.Error
                    );

                    // The localized progress text takes the percentage as its format argument.
                    await PushInfo(uid, _localizer["progress_upload_config", progress.Percent], settings, CancellationToken.None);
                }
            }
        } catch(Exception e) {
            success = false;
            _logger.LogError(e, "[{call}] Failed to send response. Uid: {uid}", nameof(uploadConfig), uid);
            var failure = new Progression() {
                Percentage  = 100,
                IsDone      = true,
                IsError     = true,
                Description = e.Message
            };

            _logger.LogDebug("[{call}] Progress: {progress}. Uid: {uid}", nameof(uploadConfig), failure, uid);
        } finally {
            var loc = success ? "end_upload_config" : "end_upload_config_with_error";
            var message = new StringBuilder(_localizer[loc]);

            if (!string.IsNullOrWhiteSpace(progression?.Description)) {
                message.Append($". {progression.Description}");
            }

            var description = message.ToString();

            if (success) {
                await PushInfo(uid, description, CancellationToken.None);
            } else {
                await PushError(uid, description, CancellationToken.None);
            }
        }
    }

    /// <summary>
    /// Import is a single awaited call with no intermediate progress messages.
    /// </summary>
    private async Task importData(string uid, IDeviceController controller, CancellationToken token) {
        var dataLoader = _context.GetService<IDataLoader>();
        var success = true;
        Progression progression = null;
        try {
            await PushInfo(uid, _localizer["start_import_data"], CancellationToken.None);
            await dataLoader.ImportData(uid, token);
            // On success a completed progression without a Description is built, so the closing
            // message gets no suffix.
            progression = new Progression() {
                Percentage = 100,
                IsDone     = true,
                IsError    = false
            };
            // IsError was just set to false, so success stays true on this path.
            success &= !progression.IsError;
            _logger.LogDebug("[{call}] Progress: {progress}. Uid: {uid}", nameof(importData), progression, uid);
        } catch(Exception e) {
            success = false;
            _logger.LogError(e, "[{call}] Import data error: {uid}", nameof(importData), uid);
            var failure = new Progression() {
                Percentage  = 100,
                IsDone      = true,
                IsError     = true,
                Description = e.Message
            };

            // As in the other workers, the exception message is logged here and not used in the
            // closing message.
            _logger.LogDebug("[{call}] Progress: {progress}. Uid: {uid}", nameof(importData), failure, uid);
        } finally {
            var loc = success ? "end_import_data" : "end_import_data_with_error";
            var message = new StringBuilder(_localizer[loc]);

            if (!string.IsNullOrWhiteSpace(progression?.Description)) {
                message.Append($". {progression.Description}");
            }

            var description = message.ToString();

            if (success) {
                await PushInfo(uid, description, CancellationToken.None);
            } else {
                await PushError(uid, description, CancellationToken.None);
            }
        }
    }

    /// <summary>
    /// Sends an informational event with empty settings.
    /// </summary>
    internal Task PushInfo(string uid, string description, CancellationToken token) {
        var settings = new IxrarenSettings<object>();
        return PushInfo(uid, description, settings, token);
    }

    internal Task PushInfo(string uid, string description, ISettings settings, CancellationToken token) {
        // Info events use the fixed id SYS_INFO and a localized friendly name.
        return PushMessage(uid, description, "SYS_INFO", _localizer["sys_info"], settings, token);
    }

    /// <summary>
    /// Sends an error event with empty settings.
    /// </summary>
    internal Task PushError(string uid, string description, CancellationToken token) {
        var settings = new IxrarenSettings<object>();
        return PushError(uid, description, settings, token);
    }

    internal Task PushError(string uid, string description, ISettings settings, CancellationToken token) {
        // Error events use the fixed id ERROR, so consumers can tell them apart from SYS_INFO.
        return PushMessage(uid, description, "ERROR", _localizer["error"], settings, token);
    }

    /// <summary>
    /// Without a controller for the UID nothing is sent; every exception is logged as a warning and
    /// swallowed, so the workers' finally blocks never throw from here.
    /// </summary>
    internal async Task PushMessage(string uid, string description, string id, string friendlyName, ISettings settings, CancellationToken token) {
        try {
            var controller = _context.GetDeviceController(uid);
            if (controller is not null) {
                // The event carries the element's own Uid and DisplayName, looked up on each send,
                // and a UTC timestamp.
                var unit = await controller.GetElement(uid, token);
                var evt = _factory.CreateEvent(
                    id,
                    friendlyName,
                    unit.Uid,
                    description,
                    unit.DisplayName,
                    DateTime.UtcNow,
                    settings
                );

                await _router.PushMessage(evt, token);
            }
        } catch (Exception ex) {
            _logger.LogWarning(ex, "Failed to send message to data bus. Uid: {uid}", uid);
        }
    }
}
