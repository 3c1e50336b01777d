namespace Brivimex.Service.CustomAccessPointManager.Resources
{
    /// <summary>
    /// Descriptions of the custom access point manager API; the texts stand in CustomAccessPointManagerAPIDescription.resx, embedded under this class's full name.
    /// </summary>
    public class CustomAccessPointManagerAPIDescription
    {
    }
}
