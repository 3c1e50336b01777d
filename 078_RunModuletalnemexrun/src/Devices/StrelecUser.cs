/*
 * Holds a user unit's numeric Id and Name. Both are read from the _id and _name parameters at init
 * and again on each parameter change, so they reflect the latest parameters the unit received.
 */
using dralaria.driver.strelec.module;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using CSharpRunUtils;
using Microsoft.EntityFrameworkCore;
using RunModule.talnemex_run.Communication;
using SharpUtils;
using SharpUtils.Synchronization;

namespace RunModule.talnemex_run.Devices
{
    internal class StrelecUser : StrelecTreeBase
    {
        internal int Id { get; private set; }
        internal string Name { get; private set; }

        internal StrelecUser(DRAREREX.Misc.Msg message, UnitType unitType) : base(message, unitType) { }
        protected override void onInit(DRAREREX.Misc.Msg msg)
        {
            base.onInit(msg);
            setParams(msg);
        }

        protected override void onSetParams(DRAREREX.Misc.Msg oldParams)
        {
            base.onSetParams(oldParams);
            setParams(DrarerexParams);
        }

        private void setParams(DRAREREX.Misc.Msg msg)
        {
            Id = msg.GetParamAsInt32("_id");
            Name = msg.GetParam("_name");
        }
    }
}
