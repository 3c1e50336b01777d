/*
 * Wires the RBCR PPK-R driver into the adapter framework. RBCR holds the identity constants, and
 * RBCRDI registers the options, factory and driver. RBCRFactory turns each configuration message
 * into a RunModule tree node, and RBCRDriver loads and initializes those trees. Configuration
 * flows from a channel's LoadConfigAsync messages through ChangeTree into the device container.
 * After base initialization the channel is released, its transport reset and its valves relinked.
 * Every node's state list is an RBCRStates, which rewrites the alarm level of each incoming state
 * from the number in its name, so a level set by the sender never survives an update.
 */
using dralaria.driver.adapter.abstractions;
using dralaria.driver.adapter.interfaces;
using dralaria.driver.adapter.services;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using AutoMapper;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using SharpUtils;
using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Transport.Parse;
using DRAREREX.Misc;
using System.Collections.Generic;
using System.Globalization;
namespace dralaria.driver.rbcr.services
{
    /// <summary>
    /// Identity constants shared by RBCRDriver and RBCRFactory, so both report the same assembly,
    /// brand, model and service owner.
    /// </summary>
    public class RBCR
    {
        public const string ASSEMBLY = "dralaria.driver.rbcr";
        public const string BRAND = "Rubicon";
        public const string MODEL = "PPK-R";
        /// <summary>
        /// Also the type name that RBCRFactory.GetUnit turns into the RunModule.Channel root.
        /// </summary>
        public const string SERVICE_OWNER = "AX_RBCR_CHANNEL";
        /// <summary>
        /// Passed as the event id of the driver's log entries, as in SetupCulture.
        /// </summary>
        public const int LOG_ID = 120;
    }

    /// <summary>
    /// Registers the RBCR services when the host loads this module: the options binding, the
    /// factory, the driver and the adapter's base services.
    /// </summary>
    public class RBCRDI : IDiModule
    {
        /// <summary>
        /// Configure only registers the binding; the section is read when the options are first
        /// resolved, which happens when a driver is constructed.
        /// </summary>
        public void ConfigureServices(IServiceCollection services, IConfiguration configuration)
        {
            // Options are read from the "dralaria.driver.rbcr" configuration section. Keys missing
            // from that section keep their default values.
            services.Configure<RBCROptions>(opt => configuration.GetSection("dralaria.driver.rbcr").Bind(opt));
            // The factory is transient, while the driver is scoped: one driver instance per scope.
            services
                .AddTransient<IUnitFactory, RBCRFactory>()
                .AddScoped<IDeviceController, RBCRDriver>()
                .AddBaseServices();
        }
    }
    /// <summary>
    /// Adapter-based driver for the panel. Configuration loading and initialization both expect a
    /// device container's root to be a RunModule.Channel; any other root makes LoadConfig throw and
    /// leaves PostInitialize with only the base steps.
    /// </summary>
    class RBCRDriver : DeviceAdapter
    {
        public override string AsmName => RBCR.ASSEMBLY;
        public override string Brand => RBCR.BRAND;
        public override string Model => RBCR.MODEL;
        public override string ServiceOwner => RBCR.SERVICE_OWNER;

        /// <summary>
        /// This sets RunModule.Element.Options on every driver construction. If the bound value is
        /// null, the defaults of RBCROptions apply (UseNamesOnReading = true).
        /// </summary>
        public RBCRDriver(IAdapterServices<RBCRDriver> services, IOptions<RBCROptions> options) : base(services)
        {
            // options.Value is read once here; a later change to the bound section reaches
            // RunModule.Element.Options only when another driver is constructed.
            RunModule.Element.Options = options.Value ?? new RBCROptions();
        }

        /// <summary>
        /// Each message from the channel is applied to the tree before the settings and children
        /// are returned. An unknown uid, or a container whose root is not a channel, ends in the
        /// bare exception below.
        /// </summary>
        public override async Task<(ISettings, IEnumerable<IUnit>)> LoadConfig(string uid, CancellationToken token = default)
        {
            // TryGetValue avoids a KeyNotFoundException, so an unknown uid and a non-channel root
            // share the single throw at the end.
            if (Devices.TryGetValue(uid, out var container))
            {
                // The pattern tests and casts at once; channel is bound only when the root is a
                // RunModule.Channel.
                if (container.Root is RunModule.Channel channel)
                {
                    // ChangeTree is awaited one message at a time, so the messages build the tree
                    // in the order the channel returns them.
                    foreach (Msg msg in await channel.LoadConfigAsync(token))
                        await ChangeTree(msg, container, token);

                    // Settings and children are read only after every message has been applied, so
                    // they describe the finished tree.
                    return (channel.Settings, channel.GetChildren());
                }
            }
            // A plain Exception with no message, so callers can tell the two failure cases apart
            // only by context.
            throw new Exception();
        }

        /// <summary>
        /// The requested culture is ignored. The panel supports only "ru", so a warning is logged
        /// and that culture is always returned.
        /// </summary>
        protected override CultureInfo SetupCulture(CultureInfo culture)
        {
            // The warning is logged on every call, and the requested culture is neither logged nor
            // used.
            Logger.LogWarning(RBCR.LOG_ID, "{Brand} {Model} support only ru culture", Brand, Model);
            return CultureInfo.GetCultureInfo("ru");
        }

        /// <summary>
        /// The base initialization runs first, so the tree is in place before the channel is
        /// released, its transport reset and the valve links updated.
        /// </summary>
        protected override async ValueTask PostInitialize(TreeBase root, CancellationToken token)
        {
            // Runs first for every root, channel or not.
            await base.PostInitialize(root, token);

            // Roots of any other type get only the base initialization.
            if (root is RunModule.Channel channel)
            {
                channel.Release();
                channel.ResetTransport();

                // Valves are searched recursively (the true argument) and linked after the reset,
                // so links can point at units anywhere under the channel.
                channel.FindAllChildren<RunModule.Valve>(true)
                    .ForEach(v => v.UpdateLinks());
            }
        }
    }

    /// <summary>
    /// Builds the RBCR driver's tree nodes from configuration messages; its identity members repeat
    /// RBCR's constants so the factory and driver pair up.
    /// </summary>
    class RBCRFactory : Factory<RBCRFactory>
    {
        public override string AsmName => RBCR.ASSEMBLY;
        public override string Brand => RBCR.BRAND;
        public override string Model => RBCR.MODEL;
        public override string ServiceOwner => RBCR.SERVICE_OWNER;

        /// <summary>
        /// Used only for the channel node, which receives it in its constructor.
        /// </summary>
        readonly ILoggerFactory _loggerFactory;
        /// <summary>
        /// Logger, mapper and localizer go to the Factory base; the logger factory stays here.
        /// </summary>
        public RBCRFactory(ILogger<RBCRFactory> logger, IMapper mapper, IStringLocalizer<RBCRFactory> stringLocalizer,
            ILoggerFactory loggerFactory) : base(logger, mapper, stringLocalizer)
        {
            _loggerFactory = loggerFactory;
        }

        /// <summary>
        /// Maps a source type name to a tree unit. The numeric argument of each constructor is
        /// passed through as given; several names share one value (for example the three *_BISM1
        /// entries all use 0x2b). Every unit gets its own RBCRStates instance, so state lists are
        /// never shared. Any name not listed throws "Bad tree structure", so a new unit type must
        /// be added here before a tree that uses it can be built.
        /// </summary>
        protected override TreeBase GetUnit(string sourceType, Msg msg)
        {
            // Type names are matched as exact, case-sensitive strings, so "ax_rbcr_ppk" or a name
            // with a trailing space lands in the throwing default arm. Only the channel arm takes
            // the logger factory and calls RunModule.Schema.Load, once for each channel built.
            // AX_RBCR_FIRE_AREA and AX_RBCR_FIRE_AREA_EXT both build FireAreaExt and differ only
            // in the number passed, while pairs such as AX_RBCR_AL_ISM1_IN_SENS and
            // AX_RBCR_AL_ISM2_IN_SENS build identical Peripheral nodes from their messages.
            return sourceType switch
            {
                "AX_RBCR_CHANNEL" =>
                    new RunModule.Channel(msg, _loggerFactory, RunModule.Schema.Load())
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_PPK" =>
                    new RunModule.Box(msg)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_RING_MODULE" =>
                    new RunModule.Module(msg, 0x02)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_RING" =>
                    new RunModule.Peripheral(msg, 0x0d, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_LOGGER" =>
                    new RunModule.Logger(msg)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_FIRE_AREA" =>
                    new RunModule.FireAreaExt(msg, 0x16)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_FIRE_AREA_EXT" =>
                    new RunModule.FireAreaExt(msg, 0x17)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_FIRE_MCP_LINK" =>
                    new RunModule.InputLink(msg, 0x23)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_FIRE_SENSOR_LINK" =>
                    new RunModule.InputLink(msg, 0x22)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_FAULT_INPUT_LINK" =>
                    new RunModule.InputLink(msg, 0x2e)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_TECH_INPUT_LINK" =>
                    new RunModule.InputLink(msg, 0x3c)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_RESET_INPUT_LINK" =>
                    new RunModule.InputLink(msg, 0x30)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_ANNUNCIATOR_LINK" =>
                    new RunModule.OutputLink(msg, 0x39)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_DIRECTION_LINK" =>
                    new RunModule.OutputLink(msg, 0x3a)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_RELAY_LINK" =>
                    new RunModule.OutputLink(msg, 0x25)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_RELAY_LINK_EXT" =>
                    new RunModule.OutputLink(msg, 0x3e)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_UPS" =>
                    new RunModule.Peripheral(msg, 0x07, 1)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_UPS_BATTERY" =>
                    new RunModule.Peripheral(msg, 0x06, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_UPS_POWER" =>
                    new RunModule.Peripheral(msg, 0x05, 1)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_OUT_MODULE" =>
                    new RunModule.Module(msg, 3)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_OUT_OUTPUT" =>
                    new RunModule.Peripheral(msg, 0x08, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_OUT_TAMPER" =>
                    new RunModule.Peripheral(msg, 0x2d, 1)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_OUT_BISM3" =>
                    new RunModule.SK(msg, 0x32)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_OUT_BISM3_BISM1" =>
                    new RunModule.Peripheral(msg, 0x2b, 1)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_OUT_BISM3_BISM1_LED" =>
                    new RunModule.Peripheral(msg, 0x2c, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_OUT_BISM2" =>
                    new RunModule.SK(msg, 0x33)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_OUT_BISM2_BISM1" =>
                    new RunModule.Peripheral(msg, 0x2b, 1)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_OUT_BISM2_BISM1_LED" =>
                    new RunModule.Peripheral(msg, 0x2c, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_OUT_BISM2_DIR" =>
                    new RunModule.Peripheral(msg, 0x34, 3)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_OUT_BISM" =>
                    new RunModule.SK(msg, 0x2a)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_OUT_BISM_BISM1" =>
                    new RunModule.Peripheral(msg, 0x2b, 1)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_OUT_BISM_BISM1_LED" =>
                    new RunModule.Peripheral(msg, 0x2c, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_OUT_BISM_LED" =>
                    new RunModule.Peripheral(msg, 0x2c, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_MODULE" =>
                    new RunModule.Module(msg, 0x04)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_AL" =>
                    new RunModule.AL(msg)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_AXDPI" =>
                    new RunModule.AU(msg, 0x0a)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ARMINI" =>
                    new RunModule.AU(msg, 0x0f)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ARMINI_IN" =>
                    new RunModule.Peripheral(msg, 0x10, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ARMINI_IN_SENS" =>
                    new RunModule.Peripheral(msg, 0x11, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM1" =>
                    new RunModule.AU(msg, 0x19)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM1_ISO" =>
                    new RunModule.Peripheral(msg, 0x20, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM1_TAMPER" =>
                    new RunModule.Peripheral(msg, 0x2d, 1)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM1_RELAY" =>
                    new RunModule.Peripheral(msg, 0x13, 2)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM1_IN" =>
                    new RunModule.Peripheral(msg, 0x10, 3)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM1_IN_SENS" =>
                    new RunModule.Peripheral(msg, 0x11, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM2" =>
                    new RunModule.AU(msg, 0x1a)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM2_ISO" =>
                    new RunModule.Peripheral(msg, 0x20, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM2_TAMPER" =>
                    new RunModule.Peripheral(msg, 0x2d, 1)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM2_RELAY" =>
                    new RunModule.Peripheral(msg, 0x13, 2)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM2_IN" =>
                    new RunModule.Peripheral(msg, 0x10, 3)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM2_IN_SENS" =>
                    new RunModule.Peripheral(msg, 0x11, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM4" =>
                    new RunModule.AU(msg, 0x12)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM4_ISO" =>
                    new RunModule.Peripheral(msg, 0x20, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM4_TAMPER" =>
                    new RunModule.Peripheral(msg, 0x2d, 1)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM4_RELAY" =>
                    new RunModule.Peripheral(msg, 0x14, 2)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM4_IN" =>
                    new RunModule.Peripheral(msg, 0x10, 3)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM4_IN_SENS" =>
                    new RunModule.Peripheral(msg, 0x11, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM5" =>
                    new RunModule.AU(msg, 0x1e)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM5_TAMPER" =>
                    new RunModule.Peripheral(msg, 0x2d, 1)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM5_RELAY" =>
                    new RunModule.Peripheral(msg, 0x1d, 2)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM5_IN" =>
                    new RunModule.Peripheral(msg, 0x10, 3)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ISM5_IN_SENS" =>
                    new RunModule.Peripheral(msg, 0x11, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_ATI" =>
                    new RunModule.AU(msg, 0x1b)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_AMK" =>
                    new RunModule.AU(msg, 0x1c)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_OSZ" =>
                    new RunModule.AU(msg, 0x1f)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_AR1" =>
                    new RunModule.AU(msg, 0x0e)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_MKZ" =>
                    new RunModule.AU(msg, 0x0b)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_MKZ_ISO" =>
                    new RunModule.Peripheral(msg, 0x20, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_MKZ_TAMPER" =>
                    new RunModule.Peripheral(msg, 0x2d, 1)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_AR5" =>
                    new RunModule.AU(msg, 0x21)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_AR5_ISO" =>
                    new RunModule.Peripheral(msg, 0x20, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_AR5_TAMPER" =>
                    new RunModule.Peripheral(msg, 0x2d, 1)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_AR5_IN" =>
                    new RunModule.Peripheral(msg, 0x10, 2)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_AR5_IN_SENS" =>
                    new RunModule.Peripheral(msg, 0x11, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_IR" =>
                    new RunModule.AU(msg, 0x0c)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_IR_ISO" =>
                    new RunModule.Peripheral(msg, 0x20, 0)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_AL_IR_TAMPER" =>
                    new RunModule.Peripheral(msg, 0x2d, 1)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                "AX_RBCR_VALVE" =>
                    new RunModule.Valve(msg)
                    {
                        ListCurrentStates = new RBCRStates()
                    },

                _ => throw new InvalidOperationException("Bad tree structure")
            };
        }
    }

    /// <summary>
    /// Bound from configuration by RBCRDI and handed to RunModule.Element.Options by the RBCRDriver
    /// constructor, so every node reads the same options.
    /// </summary>
    public class RBCROptions
    {
        /// <summary>
        /// Defaults to true when the configuration does not set it.
        /// </summary>
        public bool UseNamesOnReading { get; init; } = true;
    }
    /// <summary>
    /// Derives the alarm level of each state from the number in its state name before the base
    /// class stores it.
    /// </summary>
    public class RBCRStates : TreeBaseStates
    {
        /// <summary>
        /// Whatever level the caller set is discarded: a STATE007 state sent as Normal is stored as
        /// Alarm, and a STATE002 state sent as Alarm is stored as Normal. The result of base.Update
        /// is returned unchanged, so callers still see whether the list changed.
        /// </summary>
        public override bool Update(IState state)
        {
            // The incoming state is wrapped rather than changed. Only Level is replaced.
            return base.Update(new StateRecord(state)
            {
                Level = getAlarmLevel(state)
            });
        }

        /// <summary>
        /// Reads the three digits after "STATE": "STATE005" gives 5, which maps to Danger, and
        /// "STATE012" gives 12, which maps to Good. Only 4–10 and 14–15 are Danger. A name with no
        /// match leaves the group empty, TryParse fails, num stays 0, and the result is Good.
        /// </summary>
        private AlarmLevel getAlarmLevel(IState state)
        {
            int num;
            // Regex.Match takes the first STATE followed by three digits, case-sensitively:
            // "STATE1234" reads 123, while "state005" and "STATE04" do not match at all. The bool
            // from TryParse is dropped; a failed parse leaves num at 0.
            int.TryParse(Regex.Match(state.State, @"STATE(?<num>\d{3})").Groups["num"].Value, out num);
            // Worked values: 4, 5, 10, 14 and 15 give Alarm, while 0, 3, 11 to 13 and anything
            // from 16 up give Normal. So "STATE012" is Normal and "STATE014" is Alarm.
            return num switch
            {
                >= 4 and <= 10 => AlarmLevel.Alarm,
                >= 14 and <= 15 => AlarmLevel.Alarm,
                _ => AlarmLevel.Normal
            };
        }
    }
}
