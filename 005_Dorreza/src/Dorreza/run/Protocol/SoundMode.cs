using Dorreza.run.Properties;

namespace Dorreza.run.Protocol;

using System.ComponentModel.DataAnnotations;

/// <summary>
/// Values are taken from the number in SOUND_ modes, so the declaration order is the wire
/// contract.
/// </summary>
internal enum SoundMode
{
    [Display(Description = nameof(Resources.ModeOn), ResourceType = typeof(Resources))]
    Enabled,
    [Display(Description = nameof(Resources.ModeLvl123Alarm), ResourceType = typeof(Resources))]
    Enabled123,
    [Display(Description = nameof(Resources.ModeLvl23Alarm), ResourceType = typeof(Resources))]
    Enabled23,
    [Display(Description = nameof(Resources.ModeLvl3Alarm), ResourceType = typeof(Resources))]
    Enabled3,
    [Display(Description = nameof(Resources.ModeOff), ResourceType = typeof(Resources))]
    Disabled
};
