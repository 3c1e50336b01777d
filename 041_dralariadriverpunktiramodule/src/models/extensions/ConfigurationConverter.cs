/*
 * Converts an imported device configuration into the driver's generic tree of InternalDevice
 * nodes, and picks localized disconnection texts for nodes of that tree. ToInternalConfiguration
 * maps each security segment, and each segment gets two children: a controller line and a sensor
 * line. The controller line holds the converted controllers, SCP, IO and relay modules, the sensor
 * line holds the sensors, and any IInputOutputUnit gets its inputs and outputs as children. Every
 * node takes its type from ToInternalType, a name that falls back to a localized string keyed by
 * the lowercased type, and a settings dictionary from CreateInternalSettings.
 */
using System.Net;

using dralaria.lib.driver;

using Microsoft.Extensions.Localization;

namespace dralaria.driver.punktir_a.module.models.extensions
{
    /// <summary>
    /// Stateless extension methods; the localizer is passed down through every call and is the only
    /// dependency they share.
    /// </summary>
    public static class ConfigurationConverter
    {
        /// <summary>
        /// Преобразует конфигурацию Пунктир-А во внутреннюю конфигурацию.
        /// </summary>
        /// <param name="punktirConfiguration">Конфигурация Пунктир-А.</param>
        /// <param name="localizer">Локализатор строк.</param>
        /// <returns>Внутренняя конфигурация.</returns>
        public static InternalConfiguration ToInternalConfiguration(this PunktirConfiguration punktirConfiguration, IStringLocalizer localizer)
        {
            // A null SecuritySegments collection yields a configuration with an empty segment list
            // instead of failing, and segment order is kept.
            return new InternalConfiguration(
                    punktirConfiguration.ConfigGuid,
                    punktirConfiguration.Version,
                    punktirConfiguration.SecuritySegments?.Select(segment => segment.ToInternalSecuritySegment(localizer)).ToList() ?? []);
        }

        private static long ToLongIpAddress(this string ipAddress)
        {
            // IPAddress.Parse throws FormatException for text that is not an address, which aborts
            // the whole conversion.
            byte[] addressBytes = IPAddress.Parse(ipAddress).GetAddressBytes();

            if (BitConverter.IsLittleEndian)
                Array.Reverse(addressBytes);

            // Reading as unsigned keeps addresses with a first octet above 127 positive once
            // widened to long.
            return BitConverter.ToUInt32(addressBytes, 0);
        }

        /// <summary>
        /// Преобразует защищаемый участок Пунктир-А во внутренний вид.
        /// </summary>
        /// <param name="securitySegment">Защищаемый участок устройства Пунктир-А.</param>
        /// <param name="localizer">Локализатор строк.</param>
        /// <returns>Внутренний вид устройства.</returns>
        public static InternalDevice ToInternalSecuritySegment(this SecuritySegment securitySegment, IStringLocalizer localizer)
        {
            // Codes missing from the ToInternalType table produce an empty type string without an
            // error.
            var internalType = securitySegment.ItemType.ToInternalType();

            // A null or empty name is replaced by the localizer entry keyed by the lowercased
            // type, e.g. "ax_punktir_a_security_segment" for code 105; every mapper here repeats
            // this, so resource keys must be lowercase.
            var name = string.IsNullOrEmpty(securitySegment.Name) ? localizer[internalType.ToLower()] : securitySegment.Name;

            var internalSettings = CreateInternalSettings(securitySegment);

            // Controller line first, sensor line second; both are always created, even when they
            // have no devices.
            var children = new List<InternalDevice>
            {
                securitySegment.ToInternalControllerLine(localizer),
                securitySegment.Sensors.ToInternalSensorLine(localizer)
            };

            return new InternalDevice(internalType, name, internalSettings, children);
        }

        /// <summary>
        /// Преобразует линию контроллеров Пунктир-А во внутренний вид.
        /// </summary>
        /// <param name="devices">Устройства СОТ Пунктир-А.</param>
        /// <param name="localizer">Локализатор строк.</param>
        /// <returns>Внутренний вид устройства.</returns>
        public static InternalDevice ToInternalControllerLine(this SecuritySegment devices, IStringLocalizer localizer)
        {
            // Fixed type rather than one derived from ItemType; GetEventDescription compares
            // against this same literal, so both must change together.
            var internalType = "AX_PUNKTIR_A_CONTROLLER_LINE";

            var name = string.IsNullOrEmpty(devices.Controllers.Name) ? localizer[internalType.ToLower()] : devices.Controllers.Name;

            var internalSettings = devices.Controllers.CreateInternalSettings();

            // The Controllers, SCPModules, IOModules and RelayModules containers are dereferenced
            // directly and must be present; only their Devices lists may be null, and then
            // contribute nothing.
            var controllers = devices.Controllers.Devices?.Select(controller => controller.ToInternalDevice(localizer)).ToList()
                          ?? [];

            var scp = devices.SCPModules.Devices?.Select(scp => scp.ToInternalDevice(localizer)).ToList()
                          ?? [];

            var io = devices.IOModules.Devices?.Select(io => io.ToInternalDevice(localizer)).ToList()
                          ?? [];

            var relays = devices.RelayModules.Devices?.Select(rm => rm.ToInternalDevice(localizer)).ToList()
                          ?? [];

            //объединяем списки в один
            var children = controllers.Concat(scp).Concat(io).Concat(relays).ToList();

            return new InternalDevice(internalType, name, internalSettings, children);
        }

        private static InternalDevice ToInternalSensorLine(this Sensors devices, IStringLocalizer localizer)
        {
            // Fixed type that GetEventDescription also matches to pick the line-level event text.
            var internalType = "AX_PUNKTIR_A_SENSOR_LINE";

            var name = string.IsNullOrEmpty(devices.Name) ? localizer[internalType.ToLower()] : devices.Name;

            var internalSettings = devices.CreateInternalSettings();

            var children = devices.Devices?.Select(sensor => sensor.ToInternalDevice(localizer)).ToList();
            return new InternalDevice(internalType, name, internalSettings, children);
        }

        /// <summary>
        /// Преобразует устройство (модуль) СОТ Пунктир-А во внутреннюю формулировку.
        /// </summary>
        /// <typeparam name="T">Общий тип устройства.</typeparam>
        /// <param name="device">Устройство.</param>
        /// <param name="localizer">Локализатор строк.</param>
        /// <returns>Устройство (модуль) СОТ Пунктир-А во внутренней формулировке.</returns>
        public static InternalDevice ToInternalDevice<T>(this T device, IStringLocalizer localizer) where T : CommonData
        {
            var internalType = device.ItemType.ToInternalType();

            var name = string.IsNullOrEmpty(device.Name) ? localizer[internalType.ToLower()] : device.Name;

            var internalSettings = device.CreateInternalSettings();

            // Devices with inputs and outputs get them as children, inputs before outputs; a null
            // list adds none.
            if (device is IInputOutputUnit unit)
            {
                var inputs = unit.Inputs?.Select(input => input.ToInternalInput(localizer)) ?? Enumerable.Empty<InternalDevice>();
                var outputs = unit.Outputs?.Select(output => output.ToInternalOutput(localizer)) ?? Enumerable.Empty<InternalDevice>();

                var children = inputs.Concat(outputs).ToList();

                return new InternalDevice(internalType, name, internalSettings, children);
            }

            // Any other device is a leaf with an empty, non-null children list.
            return new InternalDevice(internalType, name, internalSettings, new List<InternalDevice>());
        }

        /// <summary>
        /// Преобразует вход устройства Пунктир-А во внутренний вид.
        /// </summary>
        /// <param name="input">Вход от устройства Пунктир-А</param>
        /// <param name="localizer">Локализатор строк.</param>
        /// <returns>Внутренняя модель устройства.</returns>
        public static InternalDevice ToInternalInput(this Input input, IStringLocalizer localizer)
        {
            var internalType = input.ItemType.ToInternalType();

            var name = string.IsNullOrEmpty(input.Name) ? localizer[internalType.ToLower()] : input.Name;

            var internalSettings = input.CreateInternalSettings();
            // Inputs and outputs are always leaves.
            return new InternalDevice(internalType, name, internalSettings, new List<InternalDevice>());
        }

        /// <summary>
        /// Преобразует выход устройства Пунктир-А во внутренний вид.
        /// </summary>
        /// <param name="output">Выход от устройства Пунктир-А</param>
        /// <param name="localizer">Локализатор строк.</param>
        /// <returns>Внутренняя модель устройства.</returns>
        private static InternalDevice ToInternalOutput(this Output output, IStringLocalizer localizer)
        {
            var internalType = output.ItemType.ToInternalType();

            var name = string.IsNullOrEmpty(output.Name) ? localizer[internalType.ToLower()] : output.Name;

            var internalSettings = output.CreateInternalSettings();

            return new InternalDevice(internalType, name, internalSettings, new List<InternalDevice>());
        }

        /// <summary>
        /// Формирует внутренние настройки устройства (модуля) Пунктир-А.
        /// </summary>
        /// <typeparam name="T">Общий тип устройства.</typeparam>
        /// <param name="module">Устройство.</param>
        /// <returns>Словарь настроек.</returns>
        private static Dictionary<string, object> CreateInternalSettings<T>(this T module) where T : CommonData
        {
            // Base entries every node gets: param_addr starts as Addr, param_name is never null,
            // param_item_type keeps the raw numeric code.
            var settings = new Dictionary<string, object>
            {
                ["param_addr"] = module.Addr,
                ["param_name"] = module.Name ?? string.Empty,
                ["param_item_type"] = module.ItemType
            };

            // Only the first matching case runs; types not listed keep just the three base
            // entries.
            switch (module)
            {
                case Controllers or Sensors:
                    // Container nodes store their ItemKey as the address instead of Addr.
                    settings["param_addr"] = module.ItemKey;
                    break;
                case Controller controller:
                    settings["param_ip_addr"] = controller.IPAddr ?? string.Empty;
                    // Keeps the IP as text and replaces param_addr with its numeric form; a null
                    // IPAddr throws InvalidOperationException here, so the dictionary is never
                    // returned and the whole conversion stops.
                    settings["param_addr"] = (controller.IPAddr ?? throw new InvalidOperationException()).ToLongIpAddress();
                    settings["param_string_item_type"] = "param_string_item_type_0";
                    break;
                case IOModule ioModule:
                    // IO modules put their Addr into both keys unchanged, with no numeric
                    // conversion.
                    settings["param_ip_addr"] = ioModule.Addr;
                    settings["param_addr"] = ioModule.Addr;
                    settings["param_string_item_type"] = "param_string_item_type_1";
                    break;
                case SCPModule scpModule:
                    // SCP modules have no IP entry; only the address and the string item type are
                    // set.
                    settings["param_addr"] = scpModule.Addr;
                    settings["param_string_item_type"] = "param_string_item_type_2";
                    break;
                case RelayModule relayModule:
                    settings["param_ip_addr"] = relayModule.IPAddr ?? string.Empty;
                    // Same scheme as for controllers: text IP kept, numeric address derived, null
                    // IPAddr throws.
                    settings["param_addr"] = (relayModule.IPAddr ?? throw new InvalidOperationException()).ToLongIpAddress();
                    settings["param_string_item_type"] = "param_string_item_type_3";
                    break;
                case Input input:
                    // Inputs add their loop type on top of the base entries.
                    settings["param_loop_type"] = input.LoopType;
                    break;
            }

            return settings;
        }

        /// <summary>
        /// Преобразует тип устройство Пунктир-А в принятый внутренний вид.
        /// </summary>
        /// <param name="itemType">Тип устройства Пунктир-А.</param>
        /// <returns>Внутренний тип для обозначения устройства.</returns>
        public static string ToInternalType(this int itemType)
        {
            // Several codes share a type: 2, 7 and 16 all become a controller, 3 and 4 a sensor;
            // any other code becomes an empty string rather than an exception.
            return itemType switch
            {
                2 => "AX_PUNKTIR_A_CONTROLLER", //контроллер 
                3 => "AX_PUNKTIR_A_SENSOR", //цепь задымления
                4 => "AX_PUNKTIR_A_SENSOR", //датчик
                5 => "AX_PUNKTIR_A_SCP_MODULE", //СКУ
                7 => "AX_PUNKTIR_A_CONTROLLER", //Слоты от 1 до 31
                10 => "AX_PUNKTIR_A_OUTPUT", //Выходы от 0 до 31
                12 => "AX_PUNKTIR_A_INPUT", //Входы от 0 до 31
                16 => "AX_PUNKTIR_A_CONTROLLER", //контроллер релейный
                105 => "AX_PUNKTIR_A_SECURITY_SEGMENT", //СОТ 
                _ => string.Empty //Прочее
            };
        }
    }

    public static class LocalizerExtensions
    {
        /// <summary>
        /// Controller and sensor line nodes get the "all children disconnected" text, any other
        /// unit the plain disconnected text; keys are lowercased like the type-based name keys used
        /// by ConfigurationConverter.
        /// </summary>
        internal static string GetEventDescription(this dralaria.primitives.poco.interfaces.IUnit unit, IStringLocalizer localizer)
        {
            string eventDescription;

            if (unit.InternalType == "AX_PUNKTIR_A_CONTROLLER_LINE" || unit.InternalType == "AX_PUNKTIR_A_SENSOR_LINE")
            {
                eventDescription = localizer["EVENT_ALL_CHILD_DISCONNECTED".ToLower()];
            }
            else
            {
                eventDescription = localizer["EVENT_DISCONNECTED_UNIT".ToLower()];
            }

            return eventDescription;
        }
    }
}
