/*
 * Maps smart-card identifiers to and from plain card-number strings. Only non-empty codes of at
 * most ten digits are accepted; anything else gives an empty string or null.
 */
namespace dralaria.driver.hikvision.acs.module.card_converters;

using boilerplate.data.model;
using interfaces;

internal class HikvisionConverter : ICardConverter
{
    public bool CanConvert( IIdentifier identifier )
        => identifier is Identifier<SmartCard>;

    public string Convert( IIdentifier identifier )
        => identifier is Identifier<SmartCard> id && isValid( id.Id.Card ) ? id.Id.Card : string.Empty;
    
    public IIdentifier? Convert( string cardCode )
        => !isValid( cardCode ) ? null : new Identifier<SmartCard>( string.Empty, 0, string.Empty, new SmartCard( 0, cardCode, string.Empty, string.Empty ) );
    
    /// <summary>
    /// Example: "0123456789" passes, while "12345678901" (eleven digits) and "12A" fail.
    /// </summary>
    private bool isValid( string code )
        => !string.IsNullOrEmpty( code ) && code.All( char.IsDigit ) && code.Length <= 10;
}
