namespace dralaria.primitives;
/// <summary>
/// Members take implicit values from 0, so inserting or reordering shifts every later value.
/// </summary>
public enum CoreError
{
    Lynx,
    Eridanus,
    Cassiopeia,
    Leo,
    Scorpius,
    Crux,
    Cancer,
    Andromeda,
    Taurus,
    Sagittarius,
    Lyra,
    Serpens,
    Aquarius,
    Cygnus,
    Corvus,
    Draco,
    Perseus,
    Gemini,
    Pegasus,
    Orion,
    Hydra,
    Vela,
    Aquila,
    Capricornus,
}
