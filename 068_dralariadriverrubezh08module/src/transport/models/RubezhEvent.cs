/*
 * Decodes a raw event record from a Rubezh device into typed fields and keeps the raw bytes. An
 * optional card block after the fixed 16-byte part can then be read later through
 * TryReadRubezhCard. TryParse is the only way to build an instance.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

public record RubezhEvent
{
    /// <summary>
    /// Holds the array given to TryParse itself, not a copy.
    /// </summary>
    private byte[] _data;
    private RubezhEvent(byte[] data) => _data = data;

    public DateTime Date
    {
        get;
        init;
    }

    public Protocol.RubegObjectTypes RubegObjectType
    {
        get;
        init;
    }

    public RubezhObject RubegObject
    {
        get;
        init;
    }

    public ushort Event
    {
        get;
        init;
    }

    public Protocol.RubegParamTypes ParamType
    {
        get;
        init;
    }

    public ushort ParamData
    {
        get;
        init;
    }

    internal static bool TryParse(byte[] raw, out RubezhEvent? rubezhEvent)
    {
        rubezhEvent = null;
        if (raw.Length < 16)
        {
            return false;
        }

        // Date counts seconds from 2000-01-01, so 3600 gives 01:00 that day; bytes 14 and 15 are
        // not read.
        rubezhEvent = new RubezhEvent(raw)
        {
            Date             = new DateTime(2000, 1, 1).AddSeconds(RubezhBitConverter.ToUInt32(raw, 0)),
            RubegObjectType  = (Protocol.RubegObjectTypes)raw[4],
            RubegObject      = new RubezhObject(raw.ToArray(), 5),
            Event            = RubezhBitConverter.ToUInt16(raw, 9),
            ParamType        = (Protocol.RubegParamTypes)raw[11],
            ParamData        = RubezhBitConverter.ToUInt16(raw, 12)
        };
        return true;
    }

    public bool TryReadRubezhCard(out RubezhCard rubezhCard)
    {
        rubezhCard = default;
        if (_data.Length <= 16)
        {
            return false;
        }

        if (_data[16] != 1)
        {
            return false;
        }

        // A 26-byte event yields the nine bytes 17 to 25; other lengths take nine bytes starting
        // at offset 16.
        if (!RubezhCard.TryParse(_data.Length == 26 ? _data[17..26] : _data[16..25], out rubezhCard))
        {
            return false;
        }

        return true;
    }
}
