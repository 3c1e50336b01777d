/*
 * Supplies the parameter rows for access-level table entries, either read from this rule's own
 * settings or as all-zero defaults. The rule has no Orion address of its own, so OrionID is fixed
 * at 0.
 */
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;

namespace RunModule
{
    class AccessLevelRule : OrionTreeBase
    {
        internal AccessLevelRule(Msg message, ILogger logger) : base(message, logger)
        {
        }

        internal override int OrionID
        {
            get { return 0; }
        }

        /// <summary>
        /// PARDONTIME is an offset built by adding pardon_time minutes to DateTime.MinValue, so 5
        /// gives 00:05 on that date. A blank confirm_id or confirm_id2 yields 0; otherwise the
        /// stored number plus 2 is sent. Passing notApb forces ANTIPASSBACK to 0 whatever the
        /// setting is.
        /// </summary>
        internal List<TablesHelper.TableParam> GetAccessLevelExParams(bool notApb = false)
        {
            return new List<TablesHelper.TableParam>() {
                    new TablesHelper.TableParam("ANTIPASSBACK", new RPCInt(notApb ? 0 : DrarerexParams.GetParamAsInt32("antipassback"))),
                    new TablesHelper.TableParam("PARDONTIME", Utils.GetBolidDateTime(DateTime.MinValue.AddMinutes(DrarerexParams.GetParamAsInt32("pardon_time")), false)),
                    new TablesHelper.TableParam("FLAGS", new RPCInt(DrarerexParams.GetParamAsInt32("ex_flags"))),
                    new TablesHelper.TableParam("CONFIRMID", new RPCInt(string.IsNullOrWhiteSpace(DrarerexParams.GetParam("confirm_id")) ? 0 : (DrarerexParams.GetParamAsInt32("confirm_id") + 2))),
                    new TablesHelper.TableParam("CONFIRMID2", new RPCInt(string.IsNullOrWhiteSpace(DrarerexParams.GetParam("confirm_id2")) ? 0 : (DrarerexParams.GetParamAsInt32("confirm_id2") + 2))),
            };
        }

        /// <summary>
        /// Static, so a row can be filled without a rule instance. Every field is zero, and
        /// PARDONTIME is the MinValue time.
        /// </summary>
        internal static List<TablesHelper.TableParam> GetDefaultAccessLevelParams()
        {
            return new List<TablesHelper.TableParam>() {
                    new TablesHelper.TableParam("ANTIPASSBACK", new RPCInt(0)),
                    new TablesHelper.TableParam("PARDONTIME", Utils.GetBolidDateTime(DateTime.MinValue, false)),
                    new TablesHelper.TableParam("FLAGS", new RPCInt(0)),
                    new TablesHelper.TableParam("CONFIRMID", new RPCInt(0)),
                    new TablesHelper.TableParam("CONFIRMID2", new RPCInt(0)),
            };
        }
    }
}
