namespace Brivimex.Service.NCPort.Resources
{
    /// <summary>
    /// Titles of NCPortAPI and its items; the texts stand in NCPortAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class NCPortAPITitle
    {
    }
}
