/*
 * Converts card identifiers to code strings and back; CanConvert checks an identifier first.
 */
using dralaria.boilerplate.data.model;

namespace dralaria.driver.hikvision.acs.module.interfaces;

internal interface ICardConverter
{
    bool CanConvert(IIdentifier identifier);

    string Convert(IIdentifier identifier);

    IIdentifier Convert(string cardCode);
}
