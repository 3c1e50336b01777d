/*
 * Checks and searches a person's access identifiers. ValidateAccessData tells whether any
 * supported kind is present, and GetIdentifierCard maps a card-number string back to its
 * identifier.
 */
using dralaria.boilerplate.data.model;

namespace dralaria.driver.axis.module.utils;

public static class PersonExtension
{
    public static bool ValidateAccessData(this Person person)
    {
        // The type comparison is exact, so subclasses do not count. An empty list gives false.
        if (person.AccessData.Identifiers.Any(c =>
            c.GetType() == typeof(Identifier<Wiegand>) ||
            c.GetType() == typeof(Identifier<SmartCard>) ||
            c.GetType() == typeof(Identifier<Pin>)))
            return true;
        return false;
    }

    public static IIdentifier? GetIdentifierCard(this Person person, string cardNumber)
    {
        var wiegands = person.AccessData.Identifiers.OfType<Identifier<Wiegand>>();

        if (wiegands.Any())
        {
            foreach (var wiegand in wiegands)
            {
                // The Wiegand number is the facility shifted left 16 bits and ORed with the card,
                // written as decimal: facility 1 and card 2 give "65538". Wiegand matches are
                // checked before smart cards.
                if (cardNumber == ((wiegand.Id.Facility << 16) | wiegand.Id.Card).ToString())
                    return wiegand;
            }
        }

        var smartCards = person.AccessData.Identifiers.OfType<Identifier<SmartCard>>();

        if (smartCards.Any())
        {
            foreach (var smartCard in smartCards)
            {
                if (smartCard.Id.Card == cardNumber)
                    return smartCard;
            }
        }

        return null;
    }
}
