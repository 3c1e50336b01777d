namespace Brivimex.Dtr.Resources
{
    /// <summary>
    /// Texts read by the attributes that name this class; they stand in DtrBaseAPITitle.resx, embedded under this class's full name.
    /// </summary>
    public class DtrBaseAPITitle
    {
    }
}
