/*
 * Response wrapper carrying MifarePersonalization settings in Item, built either empty or with
 * Item set directly.
 */
using Brivimex.API;
using Brivimex.Mifare;

namespace Brivimex.Segment.Service.Storage.System.Commands.Mifare;

[Name("mifare_personalization_settings_get")]
public class MifarePersonalizationSettingsGetResponse : EntityItem<MifarePersonalization>
{
    public MifarePersonalizationSettingsGetResponse ()
    { }

    public MifarePersonalizationSettingsGetResponse (MifarePersonalization item)
    {
        Item = item;
    }
}
