/*
 * Panel summary flags on bits 0 to 9 with none skipped; e.g. 1|2 = 3 signals active fires and a
 * fault at once.
 */
using System;

namespace RunModule {
    [Flags]
    internal enum StateEnumPanel : ushort {
        ACTIVE_FIRES_DZONES = 1,
        FAULT = 2,
        DISABLEMENTS_INHIBITS = 4,
        ACTIVE_ALARM_OUTPUTS_AZONES = 8,
        DELAYED_ALARM_OUTPUTS_AZONES = 16,
        SUPP_ALARM_OUTPUTS_AZONES = 32,
        MODE_EVACUATION = 64,
        ACTIVE_DELAYED_PZONES = 128,
        ACTIVE_BUIS_BUZZER = 256,
        NIGHT_MODE = 512,
    }
}
