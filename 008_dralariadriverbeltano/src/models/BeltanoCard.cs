/*
 * Converts between a controller key number and a facility/card pair in both directions. It also
 * builds a Wiegand identifier from that pair, with empty access-level lists and an empty parameter
 * map.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.beltano.grpc.common;

namespace dralaria.driver.beltano.models;

public class BeltanoCard
{
    public uint Facility { get; private set; }
    public uint Card     { get; private set; }
    
    public BeltanoCard(AcsKeyInfo key)
    {
        // The high bits become the facility and the low 16 bits become the card. For example, key
        // number 0x0012ABCD gives facility 0x12 and card 0xABCD.
        Facility = (uint)(key.Base.KeyNumber >> 16);
        Card     = (uint)(key.Base.KeyNumber & 0xFFFF);
    }
    
    public BeltanoCard(Identifier<Wiegand> wiegand)
    {
        Facility = wiegand.Id.Facility;
        Card     = wiegand.Id.Card;
    }

    public Identifier<Wiegand> ToWiegand()
    {
        // The collections are created empty rather than left null, so callers can add levels or
        // parameters directly.
        return new Identifier<Wiegand>()
                {
                    Id = new Wiegand()
                         {
                             Facility = Facility,
                             Card     = Card,
                             Size     = 3
                         },
                    AccessLevels       = new List<Level>(),
                    AdditionalParams   = new Dictionary<string, object>(),
                    InheritAccessLevels = new List<Level>()
                };
    }
}
