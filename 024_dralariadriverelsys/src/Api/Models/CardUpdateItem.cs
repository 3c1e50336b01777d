/*
 * Card-update change item: sets UpdCard and wraps the ApiAddCard in a CardItem for the given
 * devices.
 */
namespace DralaRia.Driver.Elsys.Api.Models;

public class CardUpdateItem : CardChangeItem
{
    public CardUpdateItem()
    {
        Action = ChangeActions.UpdCard;
    }

    public CardUpdateItem(ApiAddCard card, List<int> devices)
        : this()
    {
        Card = new CardItem(card);
        Devices = devices;
    }
}
