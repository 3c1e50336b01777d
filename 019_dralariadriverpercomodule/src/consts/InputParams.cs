/*
 * Internal string keys for input settings: linked executor number, input type, normal condition,
 * alarm resets, and masks with their timers for inputs and outputs.
 */
namespace dralaria.driver.perco.module.consts;
internal static class InputParams
{
    internal const string NUM_EXEC = "num_exec";
    internal const string TYPE_INPUT = "type_input";
    internal const string NORM_COND = "norm_cond";
    internal const string RESET_AC_ALARM = "reset_ac_alarm";
    internal const string RESET_FA_ALARM = "reset_fa_alarm";
    internal const string MASK_EXT_INP = "mask_ext_inp";
    /// <summary>
    /// This and MASK_NORM_EXT_OUT drop the "ext" in their values: "mask_act_out" and
    /// "mask_norm_out".
    /// </summary>
    internal const string MASK_ACT_EXT_OUT = "mask_act_out";
    internal const string MASK_NORM_EXT_OUT = "mask_norm_out";
    internal const string MASK_INP = "mask_inp";
    internal const string ACT_OUT = "act_out";
    internal const string NORM_OUT = "norm_out";
    internal const string TIME_MASK_INP = "time_mask_inp";
    internal const string TIME_ACT_OUT = "time_act_out";
    internal const string TIME_NORM_OUT = "time_norm_out";
}
