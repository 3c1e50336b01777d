/*
 * Card-add change item: wraps an ApiAddCard in a CardItem and, when a device list is given, also
 * sets the target devices.
 */
namespace DralaRia.Driver.Elsys.Api.Models;

public class CardAddItem : CardChangeItem
{
    public CardAddItem()
    {
        Action = ChangeActions.AddCard;
    }

    public CardAddItem(ApiAddCard card)
        : this()
    {
        Card = new CardItem(card);
    }

    public CardAddItem(ApiAddCard card, List<int> devices)
        : this()
    {
        Card = new CardItem(card);
        Devices = devices;
    }
}
