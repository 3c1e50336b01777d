namespace Brivimex.AccessControl.Resources
{
    /// <summary>
    /// Titles of the GroupAccessModeType values; the texts stand in GroupAccessModeType.resx, embedded under this class's full name.
    /// </summary>
    public class GroupAccessModeType
    {
    }
}
