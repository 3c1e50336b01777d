/*
 * Turns PTZ operations into one-line async calls over a shared OnvifHttpClient. Each method builds
 * a request object from its parameters, picks the matching operation on the PTZ contract through
 * SymbolExtensions, and passes both to PostCommand together with the PTZ service address, the
 * cameraTime value and the cancellation token, returning PostCommand's task unchanged. The only
 * state kept is the injected client, so the methods can be called in any order and from several
 * callers as far as this class is concerned.
 */
using dralaria.lib.onvif.Helpers;
using System.Threading.Tasks;
using System.Threading;
using Onvif.Services;
using System;
using dralaria.lib.onvif.Models;

namespace dralaria.lib.onvif.Implements;

public class PtzClientProxy
{
    /// <summary>
    /// Supplied by the caller and never replaced; every request in this class goes through it.
    /// </summary>
    private readonly OnvifHttpClient _httpClient;
    public PtzClientProxy(OnvifHttpClient httpClient)
    {
        _httpClient = httpClient;
    }


    public Task<GetPresetsResponse1> GetPresets(string ptzXAddr,
        string profileToken,
        DateTime cameraTime,
        CancellationToken token = default)
    {
        var request = new GetPresetsRequest1()
        {
            ProfileToken = profileToken,
        };
        // The request actually sent is the one built above; the default argument inside the lambda
        // only lets the call expression name GotoPreset-style operations on PTZ without a real
        // value.
        var method = SymbolExtensions.GetMethodInfo<PTZ, GetPresetsResponse1>((ptz) => ptz.GetPresets(default));
        // The last argument is true for every call in this class; its meaning lies in PostCommand.
        return _httpClient.PostCommand<GetPresetsResponse1>(method, request, ptzXAddr, cameraTime, token, true);
    }
    public Task<GotoPresetResponse> GoToPreset(string ptzXAddr,
        string profileToken,
        string presetToken,
        DateTime cameraTime,
        CancellationToken token = default)
    {
        var request = new GotoPresetRequest()
        {
            ProfileToken = profileToken,
            PresetToken = presetToken
        };
        var method = SymbolExtensions.GetMethodInfo<PTZ, GotoPresetResponse>((ptz) => ptz.GotoPreset(default));
        return _httpClient.PostCommand<GotoPresetResponse>(method, request, ptzXAddr, cameraTime, token, true);
    }
    /// <summary>
    /// Sends SetPreset with both a preset token and a name; the token and name go out exactly as
    /// given, including null.
    /// </summary>
    public Task<SetPresetResponse> SetPreset(string ptzXAddr,
        string profileToken,
        string presetToken,
        string presetName,
        DateTime cameraTime,
        CancellationToken token = default)
    {
        var request = new SetPresetRequest()
        {
            ProfileToken = profileToken,
            PresetToken = presetToken,
            PresetName = presetName,
        };
        var method = SymbolExtensions.GetMethodInfo<PTZ, SetPresetResponse>((ptz) => ptz.SetPreset(default));
        return _httpClient.PostCommand<SetPresetResponse>(method, request, ptzXAddr, cameraTime, token, true);
    }
    /// <summary>
    /// Removes the preset identified by presetToken within the given profile.
    /// </summary>
    public Task<RemovePresetResponse> RemovePreset(string ptzXAddr,
        string profileToken,
        string presetToken,
        DateTime cameraTime,
        CancellationToken token = default)
    {
        var request = new RemovePresetRequest()
        {
            ProfileToken = profileToken,
            PresetToken = presetToken,
        };
        var method = SymbolExtensions.GetMethodInfo<PTZ, RemovePresetResponse>((ptz) => ptz.RemovePreset(default));
        return _httpClient.PostCommand<RemovePresetResponse>(method, request, ptzXAddr, cameraTime, token, true);
    }
    /// <summary>
    /// GetNodes needs no fields, so an empty request is sent.
    /// </summary>
    public Task<GetNodesResponse> GetPtzNodes(string ptzXAddr,
        DateTime cameraTime,
        CancellationToken token = default)
    {
        var request = new GetNodesRequest
        {
        };
        var method = SymbolExtensions.GetMethodInfo<PTZ, GetNodesResponse>((ptz) => ptz.GetNodes(default));
        return _httpClient.PostCommand<GetNodesResponse>(method, request, ptzXAddr, cameraTime, token, true);
    }
    /// <summary>
    /// Like GetPtzNodes, posts an empty request and returns every PTZ configuration the service
    /// reports.
    /// </summary>
    public Task<GetConfigurationsResponse> GetPtzConfigurations(string ptzXAddr,
        DateTime cameraTime,
        CancellationToken token = default)
    {
        var request = new GetConfigurationsRequest
        {
        };
        var method = SymbolExtensions.GetMethodInfo<PTZ, GetConfigurationsResponse>((ptz) => ptz.GetConfigurations(default));
        return _httpClient.PostCommand<GetConfigurationsResponse>(method, request, ptzXAddr, cameraTime, token, true);
    }
    /// <summary>
    /// configToken selects which PTZ configuration the options are asked for.
    /// </summary>
    public Task<GetConfigurationOptionsResponse> GetPtzConfigurationOptions(string ptzXAddr,
        string configToken,
        DateTime cameraTime,
        CancellationToken token = default)
    {
        var request = new GetConfigurationOptionsRequest
        {
            ConfigurationToken = configToken
        };
        var method = SymbolExtensions.GetMethodInfo<PTZ, GetConfigurationOptionsResponse>((ptz) => ptz.GetConfigurationOptions(default));
        return _httpClient.PostCommand<GetConfigurationOptionsResponse>(method, request, ptzXAddr, cameraTime, token, true);
    }
   /// <summary>
   /// Starts a continuous movement at the given velocities; the movement keeps going until PtzStop
   /// is sent or the device ends it.
   /// </summary>
   public Task<ContinuousMoveResponse> PtzContinouseMove(string ptzXAddr,
        string profileToken,
        Vector2D panTilt,
        Vector1D zoom,
        DateTime cameraTime,
        CancellationToken token = default)
    {
        // panTilt and zoom are placed into one PTZSpeed as given, so a null passed for either goes
        // out as a missing part of the velocity.
        var request = new ContinuousMoveRequest
        {
            ProfileToken = profileToken,
            Velocity = new PTZSpeed
            {
                PanTilt = panTilt,
                Zoom = zoom
            }
        };
        var method = SymbolExtensions.GetMethodInfo<PTZ, ContinuousMoveResponse>((ptz) => ptz.ContinuousMove(default));
        return _httpClient.PostCommand<ContinuousMoveResponse>(method, request, ptzXAddr, cameraTime, token, true);
    }
    /// <summary>
    /// Ends movement for the profile started by PtzContinouseMove or by any other move.
    /// </summary>
    public Task<StopResponse1> PtzStop(string ptzXAddr,
                                           string profileToken,
                                           DateTime cameraTime,
                                           CancellationToken token = default)
    {
        // Setting both flags to true asks the device to halt pan/tilt and zoom together, as the
        // ONVIF Stop operation defines them.
        var request = new StopRequest1
        {
            ProfileToken = profileToken,
            Zoom = true,
            PanTilt = true
        };
        var method = SymbolExtensions.GetMethodInfo<PTZ, StopResponse1>((ptz) => ptz.Stop(default));
        return _httpClient.PostCommand<StopResponse1>(method, request, ptzXAddr, cameraTime, token, true);
    }

}
