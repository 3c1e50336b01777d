namespace Brivimex.Service.NCPort.Resources
{
    /// <summary>
    /// Titles of NCPortManagerAPI and its items; the texts stand in NCPortManagerAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class NCPortManagerAPITitle
    {
    }
}
