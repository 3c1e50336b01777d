/*
 * Internal string keys for output settings: type, normal state, program number, working time and
 * zone mask.
 */
namespace dralaria.driver.perco.module.consts;
internal static class OutputParams
{
    internal const string TYPE_OUTPUT = "type_output";
    internal const string NORMAL_STATE = "normal_state";
    internal const string PROG_NUM = "prog_num";
    internal const string TIME_WORK = "time_work";
    internal const string MASK_ZONE = "mask_zone";
}
