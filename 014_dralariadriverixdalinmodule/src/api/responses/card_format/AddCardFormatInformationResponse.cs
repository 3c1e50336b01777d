/*
 * Response record that adds the integer CardFmtID to the BaseResponse members.
 */
namespace dralaria.driver.ixdalin.module.api.responses.card_format;
public record AddCardFormatInformationResponse : BaseResponse
{
    public int CardFmtID { get; set; }
}
