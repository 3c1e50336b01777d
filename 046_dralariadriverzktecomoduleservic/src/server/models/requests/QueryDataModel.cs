/*
 * Renders a single "table=count" line, such as "User=5" for table User and count 5.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests;

internal record struct QueryDataModel(string table, int count) : IPushMessage
{
    public string GetCommand() => $"{table}={count}";
}
