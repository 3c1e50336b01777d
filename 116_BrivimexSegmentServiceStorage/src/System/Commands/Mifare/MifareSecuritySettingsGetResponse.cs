/*
 * Response wrapper carrying MifareSecuritySettings in Item, built either empty or with Item set
 * directly.
 */
using Brivimex.API;
using Brivimex.Mifare;

namespace Brivimex.Segment.Service.Storage.System.Commands.Mifare;

[Name("mifare_security_settings_get")]
public class MifareSecuritySettingsGetResponse : EntityItem<MifareSecuritySettings>
{
    public MifareSecuritySettingsGetResponse ()
    { }

    public MifareSecuritySettingsGetResponse (MifareSecuritySettings item)
    {
        Item = item;
    }
}
