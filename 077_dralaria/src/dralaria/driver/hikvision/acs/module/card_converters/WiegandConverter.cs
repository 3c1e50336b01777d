/*
 * Converts Wiegand identifiers to text and back, rejecting facilities above the configured
 * maximum. Text is either the concatenated zero-padded facility and card digits or the code from
 * GetCode. Parsing always treats the last five characters as the card number.
 */
namespace dralaria.driver.hikvision.acs.module.card_converters;

using boilerplate.data.model;
using System.Runtime.CompilerServices;

using interfaces;

internal class WiegandConverter : ICardConverter
{
    private readonly bool _isStrConcat;
    private readonly ulong _maxFacility;
    private readonly string _concatFormat;
    
    internal WiegandConverter( bool isStrConcat, ulong maxFacility )
    {
        _isStrConcat  = isStrConcat;
        _maxFacility  = maxFacility;
        // Pads the facility to the digit count of the maximum. For 255 the format is
        // "{0:D3}{1:D5}", so facility 12 and card 345 give "01200345"; for 65535 the facility gets
        // five digits.
        _concatFormat = $"{{0:D{_maxFacility.ToString().Length.ToString()}}}{{1:D5}}";
    }

    public bool CanConvert( IIdentifier identifier )
        => identifier is Identifier<Wiegand>;

    public string Convert( IIdentifier identifier )
    {
        if( identifier is not Identifier<Wiegand> id || id.Id.Facility > _maxFacility )
            return string.Empty;

        return !_isStrConcat ? id.Id.GetCode() : string.Format( _concatFormat, id.Id.Facility, id.Id.Card );
    }
    
    public IIdentifier? Convert( string? cardCode )
    {
        if( string.IsNullOrEmpty( cardCode ) || cardCode.Length < 5 )
            return null;

        // Example: "12345678" splits into facility "123" and card "45678". A five-character input
        // leaves an empty facility, which fails to parse and returns null.
        string facilityCode = cardCode[ ..^5 ];
        string cardCodeText = cardCode[ ^5.. ];

        if( !uint.TryParse( cardCodeText, out uint card ) )
            return null;

        if( !uint.TryParse( facilityCode, out uint facility ) || facility > _maxFacility )
            return null;

        Wiegand wiegand = new( facility, card, _maxFacility > 65535ul ? 3 : 2 );
        
        return new Identifier<Wiegand>( string.Empty, 0, string.Empty, wiegand );

    }
}
