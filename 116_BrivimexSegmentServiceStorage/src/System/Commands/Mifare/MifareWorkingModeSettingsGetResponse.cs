/*
 * Response wrapper for the working mode get command; its Item is a MifareReadSettings value.
 */
using Brivimex.API;
using Brivimex.Mifare;

namespace Brivimex.Segment.Service.Storage.System.Commands.Mifare;

[Name("mifare_working_mode_settings_get")]
public class MifareWorkingModeSettingsGetResponse : EntityItem<MifareReadSettings>
{
    public MifareWorkingModeSettingsGetResponse ()
    { }

    public MifareWorkingModeSettingsGetResponse (MifareReadSettings item)
    {
        Item = item;
    }
}
