/*
 * Setting keys Reader reads for its controller id and direction.
 */
namespace dralaria.driver.solderel.module.consts;

internal static class ReaderParams
{
    internal const string CONTROLLER_ID = "controller_id";
    internal const string DIRECTION = "direction";
}
