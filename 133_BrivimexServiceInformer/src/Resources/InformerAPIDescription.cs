namespace Brivimex.Service.Informer.Resources
{
    /// <summary>
    /// Descriptions of the informer API; the texts stand in InformerAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class InformerAPIDescription
    {
    }
}
