/*
 * Printer status flags; value 2 is unassigned, and detailed causes from 16 to 2048 can accompany
 * the general fault bit 4, e.g. 4|32 = 36 at end of paper.
 */
using System;

namespace RunModule {
    [Flags]
    internal enum StateEnumPrinter : ushort {
        PRINTER_FAULT_IS_DISABLED = 1,
        PRINTER_HAS_FAULT = 4,
        PRINTER_IS_DISCONNECTED = 16,
        END_OF_PAPER = 32,
        CUTTER_ERROR_PAPER_STUCK = 64,
        PRINTER_OFFLINE_PAUSED = 128,
        TEMPERATURE_LOW_OR_HIGH = 256,
        POWER_LOW_OR_HIGH = 512,
        HEADUP_THICK_PAPER = 1024,
        HOLE_MARK_DETECTION_ERROR = 2048,
    }
}
