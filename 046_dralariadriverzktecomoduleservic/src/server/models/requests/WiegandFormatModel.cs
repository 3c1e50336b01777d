/*
 * Builds a DATA UPDATE WGFormat command string tagged with Id.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests
{
  internal record struct WiegandFormatModel(int Id, int WiegandId, int BitsCount, string Format) : IPushIndexedMessage
  {
    /// <summary>
    /// Tab-separated fields, SiteCode fixed at 0; BitsCount 34 yields "CardBit=34" and
    /// "FormatName=Wiegand 34".
    /// </summary>
    public string GetCommand() =>
      $"C:{Id}:DATA UPDATE WGFormat ID={WiegandId}\t" +
      $"CardBit={BitsCount}\tSiteCode=0\tFormatName=Wiegand {BitsCount}\t" +
      $"CardFormat={Format}";
  }
}
