/*
 * Declares the driver-facing contract for one server: login, loading configuration as an async
 * stream of BaseLpaObject, a server stream tied to a RootNode, connection-state monitoring, speech
 * and audio playback, volume settings, and media-file management. It extends IDisposable, so
 * callers must dispose an instance when done.
 */
using dralaria.driver.lpa.module.models;
using dralaria.lib.driver.abstraction;

namespace dralaria.driver.lpa.module.api;

public interface ILpaApi : IDisposable
{
    bool IsConnected { get; set; }

    string[] UploadedFiles { get; set; }

    /// <summary>
    /// Items arrive lazily through await foreach, and the token can cancel the enumeration.
    /// </summary>
    IAsyncEnumerable<BaseLpaObject> GetConfiguration(CancellationToken token);

    public ValueTask<bool> LoginAsync(ConnectionSettings connectionSettings, CancellationToken token);

    ValueTask StartLpaServerStream(RootNode<ILpaApi> root, CancellationToken token);

    ValueTask StopLpaServerStream();

    /// <summary>
    /// Items come typed as object, so consumers must type-test each one.
    /// </summary>
    IAsyncEnumerable<object> ReadLpaServerStream(CancellationToken token);

    ValueTask StartMonitoringConnectionState(ConnectionSettings connection, CancellationToken token);

    ValueTask StopMonitoringConnectionState();

    ValueTask<DateTime> GetServerTime(CancellationToken token);

    ValueTask PlaySpeech(int[] terminalsId, string message, bool isLoop, CancellationToken token);

    ValueTask PlayAudioFile(int[] terminalsId, string audioFileName, bool isLoop, CancellationToken token);

    ValueTask SetTerminalVolumeSettings(TerminalVolumeSettings volumeSettings, CancellationToken token);

    ValueTask EnsureApiReady(CancellationToken token);

    ValueTask ClearDirectoryWithMediaFiles(CancellationToken token);

    ValueTask<UploadFileResult> UploadAudioFile(string pathToFile, CancellationToken token);

    ValueTask<string[]> GetUploadedAudioFiles(CancellationToken token);

    ValueTask StopBroadcast(int targetTask, CancellationToken token);
}
