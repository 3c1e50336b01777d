/*
 * Holds string keys, each prefixed elsys_, for person-level additional parameters such as PIN and
 * card access, arming rules and temporary-card flags. Because they are const fields, their values
 * are compiled into each place that uses them.
 */
namespace dralaria.driver.elsys.module.consts;

static class AdditionalParameters
{
    internal class PersonParameters
    {
        internal const string PIN_ACCESS = "elsys_pin_access";
        internal const string CARD_ACCESS = "elsys_card_access";
        internal const string PASSAGE_ON_RESTRICTION = "elsys_passage_on_restriction";
        internal const string RULE_FOR_ARM = "elsys_rule_for_arm";
        internal const string RULE_FOR_DISARM = "elsys_rule_for_disarm";
        internal const string DENY_PASSAGE = "elsys_deny_passage";
        internal const string PRIV = "elsys_priv";
        internal const string CARD_ACTION = "elsys_card_action";
        internal const string IS_TEMP_CARD = "elsys_is_temp_card";
    }
}
