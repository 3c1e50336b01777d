/*
 * Reads the analog settings of one numbered train slot. Every key is built as
 * train{n}_anl_tr_<field>, where n is the result of unit.GetNumber() at the time of the call.
 * Units with different numbers therefore read different keys.
 */
using dralaria.driver.rubezh_08.module.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class TrainAnalogHardwarePropertyExtensions
{
    public static byte GetTrainAnalogNamePtr(this ITrainAnalogUnit unit)
    {
        // When GetNumber() returns 2, the key becomes train2_anl_tr_name_ptr.
        return unit.Settings.Get(@$"train{unit.GetNumber()}_anl_tr_name_ptr", (byte)0);
    }
    
    public static byte GetTrainAnalogType(this ITrainAnalogUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_anl_tr_type", (byte)0);
    }    
    
    public static float GetTrainAnalogMin(this ITrainAnalogUnit unit)
    {
        // Minimum and maximum are read as floats, and both pass 0f as the fallback.
        return unit.Settings.Get(@$"train{unit.GetNumber()}_anl_tr_min", 0f);
    }    
    
    public static float GetTrainAnalogMax(this ITrainAnalogUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_anl_tr_max", 0f);
    }
    
    public static byte GetTrainAnalogPrefix(this ITrainAnalogUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_anl_tr_prefix", (byte)0);
    }    
    
    public static byte GetTrainAnalogPostfix(this ITrainAnalogUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_anl_tr_postfix", (byte)0);
    }    
    
    public static string GetTrainAnalogZone(this ITrainAnalogUnit unit)
    {
        // The zone is a string with an empty-string fallback, unlike the byte-valued fields above.
        return unit.Settings.Get(@$"train{unit.GetNumber()}_anl_tr_zone", "");
    }
}
