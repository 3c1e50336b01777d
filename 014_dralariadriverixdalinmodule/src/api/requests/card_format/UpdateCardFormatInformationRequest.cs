/*
 * Reuses the add request's members and sends them to the update endpoint along with a CardFmtID.
 */
namespace dralaria.driver.ixdalin.module.api.requests.card_format
{
    public record UpdateCardFormatInformationRequest : AddCardFormatInformationRequest
    {
        public override string Url => "/Api/CardFormat/UpdateCardFmtInfo";

        /// <summary>
        /// The constructor leaves CardFmtID unset, so it stays 0 unless the caller assigns it.
        /// </summary>
        public UpdateCardFormatInformationRequest(string token) : base(token)
        {
        }

        public int CardFmtID { get; set; }
    }
}
