namespace Brivimex.Service.NCPort.Resources
{
    /// <summary>
    /// Descriptions of NCPortAPI and its items; the texts stand in NCPortAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class NCPortAPIDescription
    {
    }
}
