/*
 * Describes a delete call, passing the token to BaseRequest and keeping the ID of the card format
 * to delete.
 */
namespace dralaria.driver.ixdalin.module.api.requests.card_format 
{
    public record DeleteCardFormatInformationRequest : BaseRequest
    {
        public override string Url => "/Api/CardFormat/DeleteCardFmtInfo";


        public DeleteCardFormatInformationRequest(string token, int cardFmtID) : base(token)
        {
            CardFmtID = cardFmtID;
        }

        public int CardFmtID { get; set; }
    }

}
