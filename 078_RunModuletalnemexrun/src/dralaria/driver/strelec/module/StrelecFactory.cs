using AutoMapper;
using dralaria.driver.adapter.abstractions;
using DRAREREX.Misc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using RunModule.talnemex_run;
using RunModule.talnemex_run.Devices;
using SharpUtils;

namespace dralaria.driver.strelec.module
{
    /// <summary>
    /// Builds the tree nodes of the panel driver: the root (TALNEMEX) here, every other source type
    /// through the run module's own mapping (Program.createDelegate). Brand, model, service owner and
    /// assembly name match StrelecModule.
    /// </summary>
    public class StrelecFactory : Factory<StrelecFactory>
    {
        private readonly IDbContextFactory<StrelecContext> _strelecContext;

        public override string Brand => StrelecConsts.BRAND;
        public override string Model => StrelecConsts.MODEL;
        public override string ServiceOwner => "TALNEMEX";
        public override string AsmName => "dralaria.driver.strelec";

        public StrelecFactory(ILogger<StrelecFactory> logger, IMapper mapper, IStringLocalizer<StrelecFactory> stringLocalizer,
            IDbContextFactory<StrelecContext> strelecContext) : base(logger, mapper, stringLocalizer)
        {
            _strelecContext = strelecContext;
        }

        protected override TreeBase GetUnit(string sourceType, Msg msg)
        {
            return msg.SourceType == "TALNEMEX"
                ? new StrelecSystem(msg.GetParam("objid"), m => Program.createDelegate(m, _strelecContext))
                : Program.createDelegate(msg, _strelecContext);
        }
    }
}
