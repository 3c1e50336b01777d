namespace Brivimex.Driver.Dtr.PRP18.Resources
{
    /// <summary>
    /// Texts read by the attributes that name this class; they stand in DtrConfigurationTitle.resx, embedded under this class's full name.
    /// </summary>
    public class DtrConfigurationTitle
    {
    }
}
