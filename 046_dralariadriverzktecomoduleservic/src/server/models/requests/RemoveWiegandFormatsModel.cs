/*
 * Builds a DATA DELETE WGFormat command with "*"; Id 4 yields "C:4:DATA...".
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests
{
  internal record struct RemoveWiegandFormatsModel(int Id) : IPushIndexedMessage
  {
    public string GetCommand() => $"C:{Id}:DATA DELETE WGFormat *";
  }
}
