/*
 * Builds a tab-separated command that updates a user's card entry, with LossCardFlag and CardType
 * fixed at 0.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests;

internal record struct UpdateMulCardModel(int Id,
    int UserId,
    string Card) : IPushIndexedMessage
{
    public string GetCommand() => $"C:{Id}:DATA UPDATE mulcarduser " +
            $"Pin={UserId}\t" +
            $"CardNo={Card}\t" +
            $"LossCardFlag=0\t" +
            $"CardType=0";
}
