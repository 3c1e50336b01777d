namespace Brivimex.Service.CustomAccessPointManager.Resources
{
    /// <summary>
    /// Titles of the custom access point manager API; the texts stand in CustomAccessPointManagerAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class CustomAccessPointManagerAPITitle
    {
    }
}
