/*
 * Builds a DATA UPDATE DefaultWGFormat command string tagged with Id.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests
{
  internal record struct DefaultWiegandFormatModel(int Id, int DefaultWiegandId, int BitsCount, string Format) : IPushIndexedMessage
  {
    /// <summary>
    /// Fields are tab-separated and SiteCode is fixed at 0; Id 3, BitsCount 26 give "C:3:..." and
    /// "FormatName=Wiegand 26".
    /// </summary>
    public string GetCommand() =>
      $"C:{Id}:DATA UPDATE DefaultWGFormat ID={DefaultWiegandId}\t" +
      $"CardBit={BitsCount}\tSiteCode=0\tFormatName=Wiegand {BitsCount}\t" +
      $"CardFormat={Format}";
  }
}
