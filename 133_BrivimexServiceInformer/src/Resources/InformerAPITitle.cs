namespace Brivimex.Service.Informer.Resources
{
    /// <summary>
    /// Titles of the informer API; the texts stand in InformerAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class InformerAPITitle
    {
    }
}
