/*
 * Decodes a device status byte list into signal level, mode, delay, threshold and alarm flags,
 * using one of two bit layouts chosen by isFormat. It reads only state[1] to state[3]; index 0 is
 * ignored. Fields that belong only to the other layout keep their default values. AppendAlarms and
 * AppendConfigStates then turn the decoded fields into state names and append them to a list the
 * caller owns.
 */
using dralaria.driver.forteza.module.api.devices;

namespace dralaria.driver.forteza.module.api.devices;

public class ExtendedState
{
     internal readonly bool IsFormat;
    internal readonly float Signal;
    
    internal readonly FormatMode FormatMode;
    internal readonly FortezaMode FortezaMode;
    internal readonly Delay Delay;
    internal readonly DoubleAlarms Alarms;
    internal readonly byte FormatThreshold;
    internal readonly ZoneAlarms ZoneAlarms;

    internal ExtendedState(List<byte> state, bool isFormat)
    {
        IsFormat = isFormat;
        if (IsFormat)
        {
            // Signal is scaled so that a raw 154 gives 3.0; for example, a raw 77 gives 1.5.
            Signal = state[1] * 3.0f/154;
            // The low two bits of state[2] hold the mode, the next two the delay, and the high
            // nibble the threshold. For example, 0x5B gives mode 3, delay 2 and threshold 5.
            FormatMode = (FormatMode)(state[2] & 0x3);
            Delay = (Delay)((state[2] >> 2) & 0x3);
            FormatThreshold = (byte)((state[2] >> 4) & 0xF);
            // The alarm flags are the top five bits of state[3].
            Alarms = (DoubleAlarms)(state[3] >> 3);
        }
        else
        {
            // In this layout a raw 187 maps to 3.0.
            Signal = state[1] * 3.0f/187;
            FortezaMode = (FortezaMode)(state[2] & 0x7);
            Delay = (Delay)((state[2] & 0b111000) >> 4);
            // Bit 6 moves to bit 1 and bit 7 moves to bit 0 of the flags value.
            Alarms = (DoubleAlarms)(((state[2] & 0b1000000) >> 5) | (state[2] & 0b10000000) >> 7);
        }
    }
    
    /// <summary>
    /// Alarm states are added only while the list lacks "DISARMED", but low power is added either
    /// way. "ALARM" and "LOW_POWER" are checked for presence before adding; "ALARM_RL" and
    /// "ALARM_IR" are not.
    /// </summary>
    internal void AppendAlarms(List<string> baseStates)
    {
        if (!baseStates.Contains("DISARMED"))
        {
            if(Alarms.HasFlag(DoubleAlarms.Alarm) && !baseStates.Contains("ALARM"))
                baseStates.Add("ALARM");
            if(Alarms.HasFlag(DoubleAlarms.AlarmRB))
                baseStates.Add("ALARM_RL");
            if(Alarms.HasFlag(DoubleAlarms.AlarmIR))
                baseStates.Add("ALARM_IR");
        }
        if (Alarms.HasFlag(DoubleAlarms.LowPower) && !baseStates.Contains("LOW_POWER"))
            baseStates.Add("LOW_POWER");
    }
    
    internal void AppendConfigStates(List<string> baseStates)
    {
        // Delay values other than Low, Mid and High add nothing.
        switch (Delay)
        {
            case Delay.Low: baseStates.Add("INTRUDER_LOW"); break;
            case Delay.Mid: baseStates.Add("INTRUDER_MID"); break;
            case Delay.High: baseStates.Add("INTRUDER_HIGH"); break;
        }
        
        // The mode name comes from whichever mode field the constructor decoded for this layout.
        if (IsFormat)
        {
            switch (FormatMode)
            {
                case FormatMode.Duty: baseStates.Add("DUTY_MODE"); break;
                case FormatMode.AdjustIR: baseStates.Add("ADJ_IR_MODE"); break;
                case FormatMode.AdjustRB: baseStates.Add("ADJUST_MODE"); break;
                case FormatMode.Threshold: baseStates.Add("TRESHOLD_MODE"); break;
            }
        }
        else
        {
            switch (FortezaMode)
            {
                case FortezaMode.Duty: baseStates.Add("DUTY_MODE"); break;
                case FortezaMode.Adjust: baseStates.Add("ADJUST_MODE"); break;
                case FortezaMode.Threshold: baseStates.Add("TRESHOLD_MODE"); break;
            }
        }
    }
    
}
