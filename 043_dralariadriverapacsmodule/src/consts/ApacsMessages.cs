/*
 * Holds string keys for three messages: a time message and action success and failure messages.
 */
namespace dralaria.driver.apacs.module.consts;

internal static class ApacsMessages
{
    internal const string TIME_MESSAGE = "get_time_message";
    internal const string ACTION_SUCCESS = "action_success_message";
    internal const string ACTION_FAILED = "action_failed_message";
}
