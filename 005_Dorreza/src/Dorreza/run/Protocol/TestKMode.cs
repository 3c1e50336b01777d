using Dorreza.run.Properties;

namespace Dorreza.run.Protocol;

using System.ComponentModel.DataAnnotations;

/// <summary>
/// Mode 0 disables, 1 enables, as parsed from TEST_ modes.
/// </summary>
internal enum TestKMode
{
    [Display(Description = nameof(Resources.ModeOff), ResourceType = typeof(Resources))]
    Disabled,
    [Display(Description = nameof(Resources.ModeOn), ResourceType = typeof(Resources))]
    Enabled
};
