/*
 * Flag byte for a zone's arm state; TamperOn and SensorOn include the Alarm bit, so HasFlag(Alarm)
 * also matches them.
 */
using System;
namespace dralaria.driver.perco.module.api.model.v2.journal;

[Flags]
internal enum TrainState : byte { 
   Disarm =       0b00000000,
   IsArm =        0b00000001,
   Alarm =        0b00000010,
   Short =        0b00000100,
   Break =        0b00001000,
   TamperOn =     0b00010010,
   SensorOn =     0b00010110,
   IsAcs =        0b00100000,
   IsAcsTamper =  0b01000000
}
