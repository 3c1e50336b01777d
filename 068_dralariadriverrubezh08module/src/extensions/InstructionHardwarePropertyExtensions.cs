/*
 * Gives typed getters over an instruction unit's Settings. Each getter reads one fixed key and
 * passes a zero or false fallback of its own return type, and that literal sets the type requested
 * from Settings.
 */
using dralaria.driver.rubezh_08.module.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class InstructionHardwarePropertyExtensions
{
    public static byte GetOperator(this IInstructionUnit unit)
    {
        return unit.Settings.Get("operator", (byte)0);
    }        
    
    public static bool GetInvertCondition(this IInstructionUnit unit)
    {
        return unit.Settings.Get("invertcondition", false);
    }        
    
    public static bool GetInstructionMode(this IInstructionUnit unit)
    {
        return unit.Settings.Get("instructionmode", false);
    }    
    
    public static byte GetRObjectType(this IInstructionUnit unit)
    {
        return unit.Settings.Get("r_object_type", (byte)0);
    }    
    
    public static ushort GetCommand(this IInstructionUnit unit)
    {
        return unit.Settings.Get("command", (ushort)0);
    }    
    
    /// <summary>
    /// The 0UL literal makes the type argument ulong, so rs_data is read as a 64-bit value. Casting
    /// it to a narrower type would drop its high bits.
    /// </summary>
    public static ulong GetRsData(this IInstructionUnit unit)
    {
        return unit.Settings.Get("rs_data", 0UL);
    }    
    
    public static ushort GetProgram(this IInstructionUnit unit)
    {
        return unit.Settings.Get("program", (ushort)0);
    }    
    
    /// <summary>
    /// Reads "number" as ushort, while the group and word getters read the same key as byte. The
    /// receiver's interface type decides which GetNumber the compiler binds.
    /// </summary>
    public static ushort GetNumber(this IInstructionUnit unit)
    {
        return unit.Settings.Get("number", (ushort)0);
    }
}
