/*
 * Sends device settings through clients taken from the controller client registry. If the
 * download-completed callback returns false, it stores them per device object for a later pending
 * pass instead. Controller, reader and input settings go through the system-parameter path, and
 * output settings go straight to the client's IO config call. ApplyPendingSettingsAsync copies the
 * stored entries for a controller and its children under the lock, pushes them outside it, and
 * then removes only entries still identical to what was pushed. Every access to the stored entries
 * takes the one shared lock object.
 */
namespace dralaria.driver.biosmart2.module.api;

using dralaria.driver.biosmart2.module.api.models;
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.consts;
using static dralaria.driver.biosmart2.module.dsdk.DeviceSDK;
using dralaria.driver.biosmart2.module.sdk;

using Microsoft.Extensions.Logging;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

internal sealed class BioSmartApiSettingsApplier
{
    #region Fields

    private readonly IControllerClientRegistry _registry;
    private readonly ILogger _logger;
    /// <summary>
    /// Read on each system-parameter apply call; false means the parameters are stored rather than
    /// sent.
    /// </summary>
    private readonly Func<bool> _isDownloadCompleted;
    private readonly object _stateLock = new();
    /// <summary>
    /// Holds one list per device object, and a later store for the same key replaces the list
    /// rather than merging with it.
    /// </summary>
    private readonly Dictionary<BaseBioSmartObject, List<DSDK_SYS_PARAMETER>> _pendingSettings = new();

    #endregion

    #region Construction

    public BioSmartApiSettingsApplier(IControllerClientRegistry registry, ILogger logger, Func<bool> isDownloadCompleted)
    {
        _registry = registry;
        _logger = logger;
        _isDownloadCompleted = isDownloadCompleted;
    }

    #endregion

    #region Public Methods

    public Task ApplyControllerSettingsAsync(BaseBioSmartController controller, CancellationToken cancellationToken = default)
    {
        return applySysParamsAsync(controller, cancellationToken);
    }

    public Task ApplyReaderSettingsAsync(BaseBioSmartReader reader, CancellationToken cancellationToken = default)
    {
        return applySysParamsAsync(reader, cancellationToken);
    }

    public Task ApplyInputSettingsAsync(BaseBioSmartInput input, CancellationToken cancellationToken = default)
    {
        return applySysParamsAsync(input, cancellationToken);
    }

    /// <summary>
    /// Output settings never enter the stored queue, so they are sent even before the download
    /// callback reports completion.
    /// </summary>
    public Task ApplyOutputSettingsAsync(BaseBioSmartOutput output, CancellationToken cancellationToken = default)
    {
        return _registry.GetOrCreateClientForDevice(output).ApplyIoConfigAsync(output, cancellationToken);
    }

    public async Task ApplyPendingSettingsAsync(BaseBioSmartController controller, CancellationToken cancellationToken = default)
    {
        _logger.LogInformation(DriverConsts.LogId, "Call ({Method}) for controller with serial = {Serial} and internalType = {InternalType}", nameof(ApplyPendingSettingsAsync), controller.SerialNumber, controller.InternalType);

        List<DSDK_SYS_PARAMETER> settings;
        BaseBioSmartObject[] children;
        Dictionary<BaseBioSmartObject, List<DSDK_SYS_PARAMETER>> childSettings;
        lock (_stateLock)
        {
            // A child is an entry whose parent serial equals the controller's serial, or one with
            // the same serial but a different internal type. Example: for a controller with serial
            // 100 and type A, an entry with serial 100 and type B is a child, while serial 100
            // with type A is the controller's own entry and is excluded.
            children = _pendingSettings.Where(i => (i.Key.SerialNumberOfParent.HasValue && i.Key.SerialNumberOfParent.Value == controller.SerialNumber)
                                                || (i.Key.SerialNumber == controller.SerialNumber && i.Key.InternalType != controller.InternalType))
                                       .Select(i => i.Key)
                                       .ToArray();
            // settings stays null when nothing is stored for the controller itself.
            _pendingSettings.TryGetValue(controller, out settings);

            // Copying the child lists under the lock lets the awaited pushes below run without
            // holding it.
            childSettings = new Dictionary<BaseBioSmartObject, List<DSDK_SYS_PARAMETER>>();
            foreach (var child in children)
            {
                if (_pendingSettings.TryGetValue(child, out var childSetting))
                {
                    childSettings[child] = childSetting;
                }
            }
        }

        if (settings is not null)
        {
            await applyPendingSysParamsAsync(controller, settings, cancellationToken);
        }
        else
        {
            logNothingToApply(controller);
        }

        // Children are pushed one at a time in snapshot order. A failed push only logs and does
        // not stop the loop.
        foreach (var child in children)
        {
            if(childSettings.TryGetValue(child, out var sysParams))
                await applyPendingSysParamsAsync(child, sysParams, cancellationToken);
            else
                logNothingToApply(child);
        }
        // Removal happens only after every apply attempt, successful or not, so a failed push is
        // logged but not retried. A setting requeued for one of these keys while the pushes were
        // running is kept for a later pass.
        lock (_stateLock)
        {
            // Clear after check; this avoids reapplying the same pending settings across repeated reconnects/initializations
            // when no new settings were enqueued in between.
            if (settings is not null && _pendingSettings.TryGetValue(controller, out var current) && ReferenceEquals(current, settings))
                _pendingSettings.Remove(controller);
            // ReferenceEquals keeps any list that applySysParamsAsync stored for a child during
            // the pushes, because the new list is a different object.
            foreach (var child in children)
                if (childSettings.TryGetValue(child, out var applied) && _pendingSettings.TryGetValue(child, out var currentChild) && ReferenceEquals(applied, currentChild))
                    _pendingSettings.Remove(child);
        }
    }

    #endregion

    #region Private Methods

    private Task applySysParamsAsync(BaseBioSmartObject obj, CancellationToken cancellationToken)
    {
        // Each map entry becomes one parameter with its key and value converted to uint, and
        // Convert.ToUInt32 throws for negative or too-large values. An empty map gives an empty
        // list, which is still pushed or stored.
        var sysParams = obj.SysParamsMap.Select(s => new DSDK_SYS_PARAMETER() { id = Convert.ToUInt32(s.Key), value = Convert.ToUInt32(s.Value) }).ToList();
        if (_isDownloadCompleted())
        {
            return pushSysParamsAsync(obj, sysParams, cancellationToken);
        }

        lock (_stateLock)
        {
            // Overwrites any list already stored for this object, so only the latest settings
            // survive until the pending pass.
            _pendingSettings[obj] = sysParams;
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Direct path uses ApplySysParamsAsync, whereas the pending path uses TryApplySysParamsAsync
    /// and gets back a success flag.
    /// </summary>
    private Task pushSysParamsAsync(BaseBioSmartObject obj, List<DSDK_SYS_PARAMETER> sysParams, CancellationToken cancellationToken)
    {
        return _registry.GetOrCreateClientForDevice(obj).ApplySysParamsAsync(obj, sysParams, cancellationToken);
    }

    private async Task applyPendingSysParamsAsync(BaseBioSmartObject obj, List<DSDK_SYS_PARAMETER> settings, CancellationToken cancellationToken)
    {
        // The returned flag only chooses between the info and error log lines and does not cause a
        // retry.
        var success = await _registry.GetOrCreateClientForDevice(obj).TryApplySysParamsAsync(obj, settings, cancellationToken);

        if (success)
        {
            _logger.LogInformation(DriverConsts.LogId, "({Method}). SetSysParams with success for unit with serial = {Serial} and internalType = {InternalType}", nameof(ApplyPendingSettingsAsync), obj.SerialNumber, obj.InternalType);
        }
        else
        {
            _logger.LogError(DriverConsts.LogId, "({Method}). SetSysParams with unsuccess for unit with serial = {Serial} and internalType = {InternalType}", nameof(ApplyPendingSettingsAsync), obj.SerialNumber, obj.InternalType);
        }
    }

    /// <summary>
    /// Logs under ApplyPendingSettingsAsync's name, since that method is its only caller.
    /// </summary>
    private void logNothingToApply(BaseBioSmartObject obj)
    {
        _logger.LogInformation(DriverConsts.LogId, "({Method}). Nothing to apply for unit with serial = {Serial} and internalType = {InternalType}", nameof(ApplyPendingSettingsAsync), obj.SerialNumber, obj.InternalType);
    }


    #endregion
}
