/*
 * Declares the low-level request calls for the server. In LpaClient, LoginAsync must succeed
 * first, because it stores the address, username and token that every other call uses.
 */
using dralaria.driver.lpa.module.models;

namespace dralaria.driver.lpa.module.api;

public interface ILpaClient
{
    ValueTask<bool> LoginAsync(ConnectionSettings connection, CancellationToken token);
    /// <summary>
    /// The page methods take a pageIndex and pageCount. GetMediaFilesAsync instead takes a count
    /// and a sub-path, with no index.
    /// </summary>
    ValueTask<LpaTerminalsPageDTO> GetTerminalsPageAsync(int pageIndex, int pageCount, CancellationToken token);
    ValueTask<LpaZonesPageDTO> GetZonesPageAsync(int pageIndex, int pageCount, CancellationToken token);
    ValueTask<LpaAlarmsPageDTO> GetAlarmsPageAsync(int pageIndex, int pageCount, CancellationToken token);
    ValueTask PlaySpeech(int[] terminalsId, string message, bool isLoop, CancellationToken token);
    ValueTask PlayAudio(int[] terminalsId, string pathToAudioFile, bool isLoop, CancellationToken token);
    ValueTask<LpaServerDTO> GetServerAsync(CancellationToken token);
    ValueTask<LpaServerTimeDTO> GetServerTimeAsync(CancellationToken token);
    /// <summary>
    /// The settings dictionary is passed through as raw string pairs, with no typed model.
    /// </summary>
    ValueTask ModifyTerminalAsync(Dictionary<string, string> settings, CancellationToken token);
    ValueTask<UploadAudioFileDTO> UploadFileAsync(string sourcePath, string destinationPath, CancellationToken token);
    ValueTask<LpaAudioFilesPageDTO> GetMediaFilesAsync(int count, string path, CancellationToken token);
    ValueTask DeleteDirectoryWithMediaAsync(string path, CancellationToken token);
    ValueTask CreateDirectoryWithMediaAsync(string path, CancellationToken token);
    ValueTask StopBroadcastAsync(int targetTaskId, CancellationToken token);
}
