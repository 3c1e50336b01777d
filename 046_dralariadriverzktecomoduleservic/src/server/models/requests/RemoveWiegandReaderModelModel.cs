/*
 * Builds a DATA DELETE ReaderWGFormat command with "*"; Id 4 yields "C:4:DATA...".
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests
{
  internal record struct RemoveWiegandReaderModelModel(int Id) : IPushIndexedMessage
  {
    public string GetCommand() => $"C:{Id}:DATA DELETE ReaderWGFormat *";
  }
}
