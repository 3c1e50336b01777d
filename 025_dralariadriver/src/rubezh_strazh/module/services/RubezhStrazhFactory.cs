/*
 * Builds the tree units for Rubezh Strazh from incoming messages. The source type chooses the unit
 * class. The root gets the message's SourceId and the service provider, while device and access
 * point units get the whole message. Each unit gets a logger of its own type from the registered
 * logger factory.
 */
using System;
using SharpUtils;
using DRAREREX.Misc;
using dralaria.driver.rubezh_strazh.run;
using dralaria.driver.rubezh_strazh.run.Devices;
using dralaria.driver.adapter.abstractions;
using dralaria.driver.rubezh_strazh.module.run.Properties;
using Microsoft.Extensions.Localization;
using AutoMapper;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.rubezh_strazh.module.services
{
    internal class RubezhStrazhFactory(
        ILogger<RubezhDriver> logger,
        IMapper mapper,
        IStringLocalizer<RubezhStrazhFactory> stringLocalizer,
        IServiceProvider serviceProvider) : Factory<RubezhStrazhFactory>(logger, mapper, stringLocalizer)
    {
        private readonly IServiceProvider _serviceProvider = serviceProvider;

        public override string AsmName => "dralaria.driver.rubezh_strazh";

        public override string Brand => "Rubezh";

        public override string Model => "RUBEZH STRAZH";

        public override string ServiceOwner => "AX_RUBEZH_STRAZH";
        protected override TreeBase GetUnit(string sourceType, Msg msg) {
            // If no ILoggerFactory is registered, GetService returns null and the unit receives a
            // null logger. A source type outside the three listed throws
            // InvalidOperationException.
            TreeBase unit = sourceType switch {
                "AX_RUBEZH_STRAZH" => new Root(msg.SourceId, _serviceProvider, _serviceProvider.GetService<ILoggerFactory>()?.CreateLogger<Root>()),
                "AX_RUBEZH_STRAZH_DEVICE" => new StrazhDevice(msg, _serviceProvider.GetService<ILoggerFactory>()?.CreateLogger<StrazhDevice>()),
                "AX_RUBEZH_STRAZH_AP" => new StrazhAccessPoint(msg, _serviceProvider.GetService<ILoggerFactory>()?.CreateLogger<StrazhAccessPoint>()),
                _ => throw new InvalidOperationException("Bad tree structure")
            };

            return unit;
        }        
    }
}
