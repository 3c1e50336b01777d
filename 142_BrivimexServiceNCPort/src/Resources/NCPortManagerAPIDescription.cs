namespace Brivimex.Service.NCPort.Resources
{
    /// <summary>
    /// Descriptions of NCPortManagerAPI and its items; the texts stand in NCPortManagerAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class NCPortManagerAPIDescription
    {
    }
}
