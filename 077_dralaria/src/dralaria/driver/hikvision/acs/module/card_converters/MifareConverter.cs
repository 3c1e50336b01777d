/*
 * Converts smart-card identifiers to and from decimal card codes. The text must parse as a ulong,
 * and the constructor flag decides whether the original text, leading zeros included, is kept or
 * replaced by the parsed number's plain form.
 */
namespace dralaria.driver.hikvision.acs.module.card_converters;

using boilerplate.data.model;
using interfaces;

internal class MifareConverter( bool leaveLeadingZeros ) : ICardConverter
{
    public bool CanConvert( IIdentifier identifier )
        => identifier is Identifier<SmartCard>;

    public string Convert( IIdentifier identifier )
    {
        if( identifier is not Identifier<SmartCard> id )
            return string.Empty;

        if( !ulong.TryParse( id.Id.Card, out ulong cardCode ) )
            return string.Empty;

        // Example: card "00123" gives "00123" when leading zeros are kept, otherwise "123".
        return leaveLeadingZeros ? id.Id.Card : cardCode.ToString();
    }
    
    public IIdentifier? Convert( string cardCode )
    {
        if( !ulong.TryParse( cardCode, out ulong parsedCode ) )
            return null;

        string code = leaveLeadingZeros ? cardCode : parsedCode.ToString();

        return new Identifier<SmartCard>( string.Empty, 0, string.Empty, new SmartCard( 0, code, string.Empty, string.Empty ) );
    }
}
