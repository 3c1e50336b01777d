/*
 * Response for the setup command, holding Current and Old MifareSecuritySettings like the set
 * response but under its own Name; built empty, from two values, or copied from a non-null
 * modification.
 */
using Brivimex.API;
using Brivimex.Mifare;

namespace Brivimex.Segment.Service.Storage.System.Commands.Mifare;

[Name("mifare_security_settings_setup")]
public class MifareSecuritySettingsSetupResponse : EntityModification<MifareSecuritySettings>
{
    public MifareSecuritySettingsSetupResponse () { }

    public MifareSecuritySettingsSetupResponse (MifareSecuritySettings current, MifareSecuritySettings old)
    {
        Current = current;
        Old = old;
    }

    public MifareSecuritySettingsSetupResponse (EntityModification<MifareSecuritySettings> modification)
    {
        Current = modification.Current;
        Old     = modification.Old;
    }
}
