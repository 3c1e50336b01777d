/*
 * String constants for this module's events and fields. Seven numeric codes, "1" to "7", are
 * listed first. They are followed by seven event names in the same order, for example
 * EVENT_RECEIVED_NUMBER "1" beside EVENT_RECEIVED "event_received". Last come a few field keys.
 * All members are internal, so only code in this assembly can use them.
 */
namespace dralaria.driver.telnemex.module.consts;

public static class TiterConstants
{
    internal const string EVENT_RECEIVED_NUMBER = "1";
    internal const string MAX_GAMMA_EVENT_NUMBER = "2";
    internal const string MAX_NEUTRON_EVENT_NUMBER = "3";
    internal const string AVERAGE_GAMMA_EVENT_NUMBER = "4";
    internal const string AVERAGE_NEUTRON_EVENT_NUMBER = "5";
    internal const string PROLOG_NUMBER = "6";
    internal const string EPILOG_NUMBER = "7";
    internal const string EVENT_RECEIVED = "event_received";
    internal const string MAX_GAMMA_EVENT = "max_gamma_event";
    internal const string MAX_NEUTRON_EVENT = "max_neutron_event";
    internal const string AVERAGE_GAMMA_EVENT = "average_gamma_event";
    internal const string AVERAGE_NEUTRON_EVENT = "average_neutron_event";
    internal const string PROLOG_EVENT = "prolog_event";
    internal const string EPILOG_EVENT = "epilog_event";
    /// <summary>
    /// The field keys below are used exactly as written; each constant's value is the key string
    /// itself.
    /// </summary>
    internal const string EVENT = "event";
    internal const string UNIT_NAME = "unit_name";
    internal const string ALARM_TYPE = "document_id";
    internal const string ALARM_LEVEL = "document_index";
    internal const string MEASURMENT = "purchase_product_item_price";

}
