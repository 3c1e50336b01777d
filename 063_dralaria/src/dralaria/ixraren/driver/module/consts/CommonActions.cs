/*
 * Action name constants for card verification results and for the start and end of card reading.
 * Each value equals its constant name.
 */
namespace dralaria.ixraren.driver.module.consts;

internal static class CommonActions
{
    internal const string VERIFICATION_ALLOWED = "VERIFICATION_ALLOWED";
    internal const string VERIFICATION_DENIED  = "VERIFICATION_DENIED";
    internal const string BEGIN_READ_CARD      = "BEGIN_READ_CARD";
    internal const string END_READ_CARD        = "END_READ_CARD";
}
