/*
 * Checks and looks up a person's card identifiers, trying Wiegand cards before smart cards and
 * returning the first match or null.
 */
using dralaria.boilerplate.data.model;

namespace dralaria.driver.ixdalin.module.utils
{
    public static class PersonExtension
    {
        public static bool ValidateAccessData(this Person person)
        {
            // True if at least one identifier is a smart card or Wiegand card; every other
            // identifier kind is ignored.
            return person
                .AccessData
                .Identifiers
                .Any(c => c is Identifier<SmartCard> || c is Identifier<Wiegand>);
        }

        public static IIdentifier? GetIdentifierCard(this Person person, string cardNumber)
        {
            var wiegands = person
                .AccessData
                .Identifiers
                .OfType<Identifier<Wiegand>>();
            if (wiegands.Any())
            {
                foreach (var card in wiegands)
                {
                    // The facility goes into the upper 16 bits and is ORed with the card number,
                    // then compared as a decimal string: facility 1, card 5 gives 65536 | 5 =
                    // "65541".
                    var wiegetfid = (((card.Id.Facility << 16) | (card.Id.Card))).ToString();
                    if (cardNumber == wiegetfid)
                        return card;
                }
            }

            var smartCards = person
                .AccessData
                .Identifiers
                .OfType<Identifier<SmartCard>>();
            if (smartCards.Any())
            {
                foreach (var card in smartCards)
                {
                    // Smart card numbers are compared as exact, case-sensitive strings.
                    if (card.Id.Card == cardNumber)
                        return card;
                }
            }
            return null;
        }
    }
}
