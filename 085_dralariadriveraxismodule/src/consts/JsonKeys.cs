/*
 * Fixed JSON key names: access-point and credential tokens, state and reason, and four numbered
 * topic keys from "topic0" to "topic3". The class is public, but every constant is internal, so
 * only this assembly can use them.
 */
namespace dralaria.driver.axis.module.consts
{
    public static class JsonKeys
    {
        internal const string ACCESS_POINT_TOKEN = "AccessPointToken";
        internal const string CREDENTIAL_TOKEN = "CredentialToken";

        internal const string STATE = "State";
        internal const string REASON = "Reason";

        internal const string TOPIC_0 = "topic0";
        internal const string TOPIC_1 = "topic1";
        internal const string TOPIC_2 = "topic2";
        internal const string TOPIC_3 = "topic3";
    }
}
