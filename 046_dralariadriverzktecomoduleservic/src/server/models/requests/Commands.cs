/*
 * Collects the protocol's command keywords as internal constants, so every use shares one
 * spelling.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests; 

static class Commands {
    internal const string CONTROL_DEVICE = "CONTROL DEVICE";
    internal const string SET_OPTION = "SET OPTIONS";
    internal const string GET_OPTION = "GET OPTIONS";
    internal const string DATA_QUERY = "DATA QUERY";
    internal const string DATA_UPDATE = "DATA UPDATE";
    internal const string DATA_DELETE = "DATA DELETE";
    internal const string DATA_COUNT = "DATA COUNT";
    /// <summary>
    /// ENROLL's value is ENROLL_BIO, with an underscore, unlike the spaced keywords.
    /// </summary>
    internal const string ENROLL = "ENROLL_BIO";
    internal const string AUTH = "AUTH";
}
