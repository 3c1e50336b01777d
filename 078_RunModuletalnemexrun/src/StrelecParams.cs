/*
 * Defines parameter keys. Object fields start with an underscore, while link entries use the bare
 * keys type and id. The LINKS table keys are format strings that take an index.
 */
namespace RunModule.talnemex_run
{
    internal static class StrelecParams
    {
        internal const string ID = "_id";
        internal const string NAME = "_name";
        internal const string ADDRESS = "_address";
        internal const string LADDRESS = "_laddress";
        internal const string TCP_CONNECTION_SETTINGS = "_tcp_connection_settings";
        internal const string TCP_ADDRESS = "_tcp_address";
        internal const string TCP_PORT = "_tcp_port";
        internal const string TCP_PASSWORD = "_tcp_password";
        internal const string COM_CONNECTION_SETTINGS = "_com_connection_settings";
        internal const string SERIAL_PORT = "_serial_port";
        internal const string CONNECTION_TYPE = "_connection_type";
        internal const string USER = "_user";
        internal const string PASSWORD = "_password";

        /// <summary>
        /// Unlike the object parameters above, link keys have no leading underscore.
        /// </summary>
        internal const string LINKS_TYPE = "type";
        internal const string LINKS_ID = "id";

        /// <summary>
        /// string.Format(LINKS_TYPE_TABLE, 2) gives LINKS.type.2. The count keys share the same
        /// LINKS.type and LINKS.id prefixes but end in .count instead of an index.
        /// </summary>
        internal const string LINKS_TYPE_TABLE = "LINKS.type.{0}";
        internal const string LINKS_ID_TABLE = "LINKS.id.{0}";
        internal const string LINKS_TYPE_COUNT_TABLE = "LINKS.type.count";
        internal const string LINKS_ID_COUNT_TABLE = "LINKS.id.count";

        /// <summary>
        /// CFG_XML has no leading underscore, while MARKER has one.
        /// </summary>
        internal const string CFG_XML = "cfg_xml";
        internal const string MARKER = "_marker";
    }
}
