/*
 * Request and response pair for setting MifareSecuritySettings under one Name: the arguments carry
 * the new value in Item, and the response carries Current and Old.
 */
using Brivimex.API;
using Brivimex.Mifare;

namespace Brivimex.Segment.Service.Storage.System.Commands.Mifare;

[Name("mifare_security_settings_set")]
public class MifareSecuritySettingsSetArguments : EntityItem<MifareSecuritySettings>
{
    public MifareSecuritySettingsSetArguments ()
    { }

    public MifareSecuritySettingsSetArguments (MifareSecuritySettings item)
    {
        Item = item;
    }
}


[Name("mifare_security_settings_set")]
public class MifareSecuritySettingsSetResponse : EntityModification<MifareSecuritySettings>
{
    public MifareSecuritySettingsSetResponse () { }

    public MifareSecuritySettingsSetResponse (MifareSecuritySettings current, MifareSecuritySettings old)
    {
        Current = current;
        Old = old;
    }

    /// <summary>
    /// Takes both values from another modification; passing null throws NullReferenceException.
    /// </summary>
    public MifareSecuritySettingsSetResponse (EntityModification<MifareSecuritySettings> modification)
    {
        Current = modification.Current;
        Old     = modification.Old;
    }
}
