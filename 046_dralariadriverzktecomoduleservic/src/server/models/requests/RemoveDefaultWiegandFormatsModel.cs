/*
 * Builds a DATA DELETE DefaultWGFormat command with "*"; Id 4 yields "C:4:DATA...".
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests
{
  internal record struct RemoveDefaultWiegandFormatsModel(int Id) : IPushIndexedMessage
  {
    public string GetCommand() => $"C:{Id}:DATA DELETE DefaultWGFormat *";
  }
}
