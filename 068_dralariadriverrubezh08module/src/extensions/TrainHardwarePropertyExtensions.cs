/*
 * Reads the per-train configuration of a train unit from Settings. Every key has the form
 * train{n}_tr_<field>, with n taken from unit.GetNumber() at each call. The values cover timing
 * fields, three positive and four negative thresholds, and a grid of twenty area bytes suffixed 11
 * through 45. Each getter passes a zero fallback of its return type, and that literal decides
 * whether the key is read as byte or ushort.
 */
using dralaria.driver.rubezh_08.module.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class TrainHardwarePropertyExtensions
{
    public static byte GetBcpTrainTrType(this ITrainUnit unit)
    {
        // For a unit whose GetNumber() yields 5, this reads train5_tr_type.
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_type", (byte)0);
    }
    
    public static ushort GetBcpTrainTrName(this ITrainUnit unit)
    {
        // The name is read as a ushort, unlike the byte name pointers read by the analog and zone
        // getters.
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_name", (ushort)0);
    }   
    
    public static byte GetBcpTrainTrPupTime(this ITrainUnit unit)
    {
        // pup_time is a byte, while pos_time and neg_time below are ushort. Changing a fallback
        // literal changes the type requested from Settings.
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_pup_time", (byte)0);
    }   
    
    public static ushort GetBcpTrainTrPosTime(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_pos_time", (ushort)0);
    }  
    
    public static ushort GetBcpTrainTrNegTime(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_neg_time", (ushort)0);
    }   
    
    public static byte GetBcpTrainTrMsrNumber(this ITrainUnit unit)
    {
        // The measurement number is a byte, as are the rst, rpt and cnf times that follow.
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_msr_number", (byte)0);
    }    
    
    public static byte GetBcpTrainTrRstTime(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_rst_time", (byte)0);
    }    
    
    public static byte GetBcpTrainTrRptTime(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_rpt_time", (byte)0);
    }    
    
    public static byte GetBcpTrainTrConfigTime(this ITrainUnit unit)
    {
        // The method name says Config, but the key uses the abbreviation cnf:
        // train{n}_tr_cnf_time.
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_cnf_time", (byte)0);
    }
        
    /// <summary>
    /// Positive thresholds come in three levels, trsh1 to trsh3, and negative ones come in four,
    /// trsh1 to trsh4. All are ushort with a 0 fallback.
    /// </summary>
    public static ushort GetBcpTrainTrPosTrsh1(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_pos_trsh1", (ushort)0);
    }    
    
    public static ushort GetBcpTrainTrPosTrsh2(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_pos_trsh2", (ushort)0);
    }    
    
    public static ushort GetBcpTrainTrPosTrsh3(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_pos_trsh3", (ushort)0);
    }    
    
    public static ushort GetBcpTrainTrNegTrsh1(this ITrainUnit unit)
    {
        // Negative thresholds are separate keys from the positive ones with the same index, so
        // neg_trsh1 and pos_trsh1 never share a value.
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_neg_trsh1", (ushort)0);
    }    
    
    public static ushort GetBcpTrainTrNegTrsh2(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_neg_trsh2", (ushort)0);
    }    
    
    public static ushort GetBcpTrainTrNegTrsh3(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_neg_trsh3", (ushort)0);
    }    
    
    public static ushort GetBcpTrainTrNegTrsh4(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_neg_trsh4", (ushort)0);
    }
    
    public static byte GetBcpTrainTrArea11(this ITrainUnit unit)
    {
        // Area keys use two digits: the first runs 1 to 4 and the second 1 to 5, which gives
        // twenty byte getters. They are declared with the first digit changing fastest, so area11,
        // area21, area31 and area41 come before area12.
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area11", (byte)0);
    }    
    
    public static byte GetBcpTrainTrArea21(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area21", (byte)0);
    }    
    
    public static byte GetBcpTrainTrArea31(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area31", (byte)0);
    }    
    
    public static byte GetBcpTrainTrArea41(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area41", (byte)0);
    }
    
    /// <summary>
    /// This starts the block whose second digit is 2, covering area12 to area42.
    /// </summary>
    public static byte GetBcpTrainTrArea12(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area12", (byte)0);
    }    
    
    public static byte GetBcpTrainTrArea22(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area22", (byte)0);
    }    
    
    public static byte GetBcpTrainTrArea32(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area32", (byte)0);
    }    
    
    public static byte GetBcpTrainTrArea42(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area42", (byte)0);
    }
    
    /// <summary>
    /// This starts the block whose second digit is 3, covering area13 to area43.
    /// </summary>
    public static byte GetBcpTrainTrArea13(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area13", (byte)0);
    }    
    
    public static byte GetBcpTrainTrArea23(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area23", (byte)0);
    }    
    
    public static byte GetBcpTrainTrArea33(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area33", (byte)0);
    }    
    
    public static byte GetBcpTrainTrArea43(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area43", (byte)0);
    }
    
    /// <summary>
    /// This starts the block whose second digit is 4, covering area14 to area44.
    /// </summary>
    public static byte GetBcpTrainTrArea14(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area14", (byte)0);
    }    
    
    public static byte GetBcpTrainTrArea24(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area24", (byte)0);
    }    
    
    public static byte GetBcpTrainTrArea34(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area34", (byte)0);
    }    
    
    public static byte GetBcpTrainTrArea44(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area44", (byte)0);
    }
    
    /// <summary>
    /// This starts the final block whose second digit is 5, covering area15 to area45.
    /// </summary>
    public static byte GetBcpTrainTrArea15(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area15", (byte)0);
    }    
    
    public static byte GetBcpTrainTrArea25(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area25", (byte)0);
    }    
    
    public static byte GetBcpTrainTrArea35(this ITrainUnit unit)
    {
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area35", (byte)0);
    }    
    
    public static byte GetBcpTrainTrArea45(this ITrainUnit unit)
    {
        // The last cell of the grid has first digit 4 and second digit 5. With GetNumber()
        // returning 1, the key is train1_tr_area45.
        return unit.Settings.Get(@$"train{unit.GetNumber()}_tr_area45", (byte)0);
    }
}
