namespace Brivimex.Mifare.Resources
{
    /// <summary>
    /// Titles read by the attributes that name this class; the texts stand in MifareSettingsTitle.resx, embedded under this class's full name.
    /// </summary>
    public class MifareSettingsTitle
    {
    }
}
