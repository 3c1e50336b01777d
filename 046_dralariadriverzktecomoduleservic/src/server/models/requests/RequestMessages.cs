/*
 * Record structs that turn their fields into push command text through GetCommand, either verbatim
 * or as a formatted options command.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests;

internal record struct RemoteAuthorizeModel(int Id, int IsEnabled = 0) : IPushIndexedMessage
{
    /// <summary>
    /// Id 5 with IsEnabled 1 gives "C:5:SET OPTIONS AutoServerMode=1,Reader1OfflineRefuse=0,…",
    /// with all eight reader values fixed at 0.
    /// </summary>
    public string GetCommand()
        => $"C:{Id}:SET OPTIONS " +
        $"AutoServerMode={IsEnabled},Reader1OfflineRefuse=0,Reader2OfflineRefuse=0," +
        $"Reader3OfflineRefuse=0,Reader4OfflineRefuse=0," +
        $"Reader5OfflineRefuse=0,Reader6OfflineRefuse=0," +
        $"Reader7OfflineRefuse=0,Reader8OfflineRefuse=0";
}

internal record struct LegacyResponseModel(string Response) : IPushMessage
{
    public string GetCommand() => Response;
}

internal record struct IndexedLegacyResponseModel(int Id, string Response) : IPushIndexedMessage
{
    public string GetCommand() => Response;
}
