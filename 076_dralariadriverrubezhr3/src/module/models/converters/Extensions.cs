/*
 * Converts driver API models (zone and device states, event batches and the configuration tree)
 * into the module's internal records, using "" or 0 where a source value is missing. Configuration
 * conversion walks each top-level device recursively. A device's driver index is resolved to a
 * class id through the configuration's driver table, the class id is mapped to an internal type
 * string, and that type may then be rewritten by a correction mode inherited from the nearest
 * channel or USB-controller ancestor. The correction flag and mode only flow downward through the
 * recursion. A HashSet shared across one top-level tree limits error logging to one entry per
 * unknown driver index, and devices whose type resolves to empty are dropped together with their
 * whole subtree.
 */
using dralaria.driver.rubezh_r3.module.api.models;

using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_r3.module.models.converters;

/// <summary>
/// Stateless extension methods; each method rejects a null input before reading it. The state and
/// event converters throw ArgumentException with the parameter name as its message, while the
/// configuration, device and zone converters throw ArgumentNullException.
/// </summary>
public static class Extensions
{
    /// <summary>
    /// Maps one zone state to a single InternalState: the class id (0 when StateClass is absent),
    /// the state code ("" when absent) and the zone's numeric id rendered as text as the owner key.
    /// </summary>
    public static InternalState ToInternalState(this ZoneState zoneState)
    {
        if (zoneState == null)
        {
            throw new ArgumentException(nameof(zoneState));
        }
        return new InternalState(zoneState.StateClass?.Id ?? 0, zoneState.StateClass?.StateCode ?? "", zoneState.Id.ToString());
    }

    /// <summary>
    /// Produces one InternalState per entry of deviceState.State, all sharing the device Guid (or
    /// "" when it is null) as owner key. The Select is deferred, so the entries are read and mapped
    /// each time the caller enumerates the result, not at this call.
    /// </summary>
    public static IEnumerable<InternalState> ToInternalState(this DeviceState deviceState)
    {
        if (deviceState == null)
        {
            throw new ArgumentException(nameof(deviceState));
        }

        var result = deviceState.State.Select(st => new InternalState(st.Id, st.Code ?? "", deviceState.Guid ?? ""));
        return result;
    }

    /// <summary>
    /// Converts a whole event batch eagerly: ToArray runs ToInternalEvent over every entry right
    /// here, so a null entry throws during this call rather than later, and the InternalEvents
    /// receives a fixed array.
    /// </summary>
    public static InternalEvents ToInternalEvents(this Events deviceEvents)
    {
        if (deviceEvents == null)
        {
            throw new ArgumentException(nameof(deviceEvents));
        }

        var result = deviceEvents.Event.Select(ev => ToInternalEvent(ev)).ToArray();

        return new InternalEvents(result);
    }

    /// <summary>
    /// The event id and ISO timestamp pass through unchanged; the description and zone id default
    /// to "". The device id falls back from IDDevices to IDDevicesSource and then to "". For
    /// example, IDDevices null with IDDevicesSource "X" yields "X", and both set yields IDDevices.
    /// </summary>
    public static InternalEvent ToInternalEvent(this Event deviceEvent)
    {
        if (deviceEvent == null)
        {
            throw new ArgumentException(nameof(deviceEvent));
        }

        return new InternalEvent(deviceEvent.IDEvents, deviceEvent.DateTimeISO, deviceEvent.EventDesc ?? "",
            deviceEvent.IDDevices ?? deviceEvent.IDDevicesSource ?? "",
            deviceEvent.IDZones ?? "");
    }

    /// <summary>
    /// Entry point for configuration conversion. Each top-level device starts with its own Guid as
    /// the log path, no correction and a fresh unknown-driver set. An unknown driver index is
    /// therefore logged once per top-level tree and can be logged again under another tree.
    /// </summary>
    public static InternalConfiguration ToInternalConfiguration(this Config configuration, ILogger logger)
    {
        if (configuration == null)
        {
            throw new ArgumentNullException(nameof(configuration));
        }

        // Top-level devices that convert to null are skipped, so the final array holds only typed
        // top-level devices, in their source order.
        IEnumerable<InternalDevice> resultDevices = Enumerable.Empty<InternalDevice>();

        // A missing Dev section or missing device list is treated as empty, which yields a
        // configuration with zones only.
        foreach (var dev in configuration.Dev?.Device ?? new List<Dev>())
        {
            var resultDevice = configuration.ToInternalDevice(dev, dev.Guid ?? "", false, Correction.None,
                new HashSet<int>(), logger);
            if (resultDevice != null)
            {
                resultDevices = resultDevices.Append(resultDevice);
            }
        }

        // Every zone maps to an InternalZone by its number and name, keeping source order. A null
        // entry throws ArgumentNullException from ToInternalZone and aborts the whole conversion.
        var resultZones = configuration.Zone.Select(ToInternalZone).ToList();

        return new InternalConfiguration(resultZones, resultDevices.ToArray());
    }

    /// <summary>
    /// Converts one device and, recursively, its children. path is a breadcrumb used only in the
    /// error log. needCorrect and correction are handed down from the parent, and once set they are
    /// never cleared for the rest of that subtree. Returns null when this device's type resolves to
    /// empty.
    /// </summary>
    private static InternalDevice? ToInternalDevice(this Config config, Dev dev, string path, bool needCorrect,
        Correction correction, HashSet<int> unknownDevices, ILogger logger)
    {
        if (dev == null)
        {
            throw new ArgumentNullException(nameof(dev));
        }

        // The path grows by one driver index per level. For example, a top-level device with Guid
        // "G" and Drv 5 gets "G -> 5", and its child with Drv 7 gets "G -> 5 -> 7".
        var newPath = $"{path} -> {dev.Drv}";

        // Добавлен контроллер под контроллером.
        // Причем такая конструкция не является ошибкой со стороны конфигурации.
        // Контроллер под контроллером корректируется в каналы.
        // Для работы с DeviceMapper и с логикой репликаторов важно, чтобы каждое устройство, 
        // имеющее канал связи идентифицировалось как канал.
        var classId = getClassId(dev, config);
        // The class-id table gives the base type, and correctType then adjusts it by the inherited
        // mode. At top level needCorrect is false and correction is None, so the base type passes
        // through unchanged.
        var type = correctType(toInternalType(classId), needCorrect, correction);
        // Corrected mode is switched on from this device's own resolved type. A channel or USB
        // controller therefore keeps its own type, and only its descendants are rewritten. Once
        // true, the flag stays true at every deeper level.
        needCorrect = needCorrect ? needCorrect : type == "AX_RUBEZH_R3_CHANNEL" ||
                                                  type == "AX_RUBEZH_R3_USB_CONTROLLER";

        // The mode is picked once, at the first channel or USB-controller ancestor. A channel or
        // USB controller nested inside an already corrected subtree gets "" from correctType,
        // because neither type has an arm there, so it cannot start a second mode.
        if (needCorrect && correction == Correction.None)
        {
            correction = type == "AX_RUBEZH_R3_CHANNEL" ? Correction.ToChannelDevice : Correction.ToUsbDevice;
        }

        // Children are converted before this device's own type is checked, with the extended path,
        // the same mode and the same shared unknown set. Null children are filtered out, and
        // ToList makes the list concrete. Because of this order, a device with an unknown type
        // still recurses into its subtree and logs any unknown descendants before logging itself,
        // and then the whole subtree is discarded with it.
        var devicesList = dev.Device.Select(x =>
            config.ToInternalDevice(x, newPath, needCorrect, correction, unknownDevices, logger)).Where(x => x != null)
            .Cast<InternalDevice>().ToList();

        // An empty type covers three cases: a Drv index missing from the driver table, a class id
        // absent from the mapping, and a type that correctType blanked inside a corrected subtree.
        if (string.IsNullOrEmpty(type))
        {
            // Only the first device with a given Drv index logs within this top-level tree. Later
            // devices with the same index are dropped without any log entry.
            if (!unknownDevices.Contains(dev.Drv))
            {
                unknownDevices.Add(dev.Drv);
                logger.LogError("Unit cannot be constructed: {0}", newPath);
            }

            return null;
        }

        // A Guid is required only for devices that received a type. A typed device without one
        // throws and aborts the whole configuration conversion, while an untyped device without a
        // Guid is simply dropped. devicesList holds only the non-null children.
        return new InternalDevice(
            dev.Guid ?? throw new Exception("Guid cannot be null"),
            classId,
            dev.FullName ?? "", type, devicesList);
    }

    /// <summary>
    /// Resolves the device's Drv index against the driver table to get its class id. An empty
    /// string is returned when no entry has a matching Idx.
    /// </summary>
    private static string getClassId(Dev dev, Config config)
    {
        return config.Drv.FirstOrDefault(x => x.Idx == dev.Drv)?.Id ?? string.Empty;
    }

    /// <summary>
    /// Zone number passes through, and a missing name becomes "".
    /// </summary>
    private static InternalZone ToInternalZone(Zone zone)
    {
        if (zone == null)
        {
            throw new ArgumentNullException(nameof(zone));
        }

        return new InternalZone(zone.No, zone.Name ?? "");
    }

    /// <summary>
    /// Matches a class id exactly and case-sensitively against the lists below, returning one
    /// internal type family. An id must use the table's exact spelling, including any braces. Any
    /// other value, including the empty id returned by getClassId, yields "", so that device is
    /// dropped. The result is always passed on to correctType before use.
    /// </summary>
    private static string toInternalType(this string classId)
    {
        var result = classId switch
        {
            "CD0E9AA0-FD60-48B8-B8D7-F496448FADE6" or
                "FDECE1B6-A6C6-4F89-BFAE-51F2DDB8D2C6" or
                "6C7D922E-CBBF-4E26-9756-EB5D58144E9E" or
                "1D4E09F9-0279-404F-9F39-144E25485E24" or
                "F2EEEC06-C5C6-4FB3-AE5B-CEBE7F2ABBA3" or
                "F184D982-AE06-4B1A-922C-DEEE726BD45E" or
                "RVI_Service" or
                "Trassir_Service" or
                "FF532E0F-D635-4569-A5F8-E47DC4D8E8EA" or
                "C18F1ED0-F2C4-4FD9-801D-C320B6473B4B" => "AX_RUBEZH_R3_LOOP",
            "F36B2416-CAF3-4A9D-A7F1-F06EB7AAA76E" or
                "780DE2E6-8EDD-4CFA-8320-E832EB699544" or
                "4D420274-8311-44AB-B38A-89EE592F5107" or
                "EE1FB775-2272-4C22-9821-94E7913B3BD2" or
                "04804559-2905-47DF-A40E-7DDB047C5C1E" => "AX_RUBEZH_R3_CHANNEL",
            "5845B701-D714-4382-AB8B-999F778639B8" or
                "BF8DF360-B299-4A3D-802A-E7715804688B" or
                "931D65AE-337A-4FAE-A22D-613D51D3A84B" => "AX_RUBEZH_R3_USB_CONTROLLER",
            "9F6C4A14-65B9-455C-8589-BC35668CE4EC" or
                "AC28C90D-614D-4B7C-AFC1-FB53C2C0CCEC" or
                "000A3C56-B491-4805-BF12-610D01DB4326" or
                "2F9CDB5E-E24D-4C2E-86BE-43B529C9E4F3" or
                "B6436ED0-6C46-4243-A7EB-8325A16D5398" or
                "331135A6-717F-4A3C-9271-956CF96BAEFF" or
                "37ED479F-8FEB-4F4F-9ECF-939264542370" or
                "0BF938DA-24E0-495F-A6B0-FF8CA84979B8" or
                "BF7DE7B5-CF59-4792-87EA-22C695F4CC48" or
                "ExtServer" or
                "592BFEE9-EA82-4E17-A6FD-44407A413879" or
                "F966D47B-468D-40A5-ACA7-9BE30D0A3847" or
                "{868ED643-0ED6-48CD-A0E0-4AD46104C419}" or
                "{584BC59A-28D5-430B-90BF-592E40E843A6}" or
                "28A7487A-BA32-486C-9955-E251AF2E9DD4" or
                "E3DAE181-3FEE-40C2-8577-D71F182E0A1C" or
                "B1DF571E-8786-4987-94B2-EC91F7578D20" or
                "519725D3-0FD7-464D-B3D1-38947CB65236" or
                "07BEB3DD-7D14-41F8-B8BC-FE8EDD215762" or
                "110E14B5-E219-45BF-90C6-4930E8591D73" or
                "CDE8EE4B-129F-46B2-8FF3-AAB46AB399B3" or
                "266F85BC-8759-4C8C-A390-60CB88715ADD" or
                "80141D2F-0863-49A4-A49E-EF7A5C2B798D" or
                "C6D4ED92-493C-4F3E-87C6-730704BD17CA" or
                "A9F5AD69-C0DE-4360-B2E6-DA8F7552441E" or
                "098B53C8-D914-47C2-B748-F8AC90EE4D0A" or
                "EA7C8393-9237-4AC0-A52B-62501841F760" or
                "1AFA3164-5F7A-46A0-8603-F7A7070AE5E1" or
                "497D49D6-8190-47FB-B90A-F8BB03B7563F" or
                "8D8F850C-FAD3-43C1-A460-3AEC77B2D5C4" or
                "0D0F51BF-C867-408D-958B-32546BC6C113" or
                "8F51EBD0-3A45-4473-BF1F-3A3A7D6AAD05" or
                "95C8AE66-4846-4F1E-8DFB-CC6083F4565F" or
                "RVI_Camera" or
                "RVI_Rule" or
                "Trassir_Camera" or
                "Trassir_GUI" or
                "BF648EC8-F913-434D-BED1-B3AD3446BCAD" or
                "CE7F4EB8-0C18-46A7-AE74-6B988A9B980E" => "AX_RUBEZH_R3_CONTROLLER",
            "FD633673-456D-465B-9555-15263E96BB0C" or
                "3F12AC73-C9E7-4E18-8508-69F5AF5B7469" or
                "F2A9EE18-863E-4BCE-9557-3E97519DDDAC" or
                "807E3921-E0A0-491B-9732-93D0367F83A0" or
                "98F1FE75-4B6F-4A56-8FA5-A99B05B30E32" or
                "45EEF621-B49E-47CB-9D03-DE69B0385A4A" or
                "A371CA68-F674-48A4-B30B-C917CD5F1A7D" or
                "D5FBB1E8-AF28-4279-A1BE-640D1691C3F4" or
                "636AEB3C-FC96-4469-A7C3-96D623664BF9" or
                "9CA536C5-F716-41ED-B3BD-6BDD315CB1D8" or
                "4AC772DE-7A55-4CF3-BDD7-15BF93ECD04D" or
                "1254C02F-A86A-4262-98F5-571FECAB8D10" or
                "B8900106-BBAA-4BD3-8C62-B2009490E276" or
                "FFC34A4B-0262-4463-A200-200F21157093" or
                "0FEF43DE-4EDD-4E7B-8997-B7350BB5BF48" or
                "BB9D5B8A-471C-44DF-B000-EBA097B6059F" or
                "CD55C728-ADC4-4140-927C-C81DAA15F753" or
                "8FDA5D52-4E2F-495E-9C40-8584C6A5185A" or
                "995FC052-E816-44F1-87F3-FDCE7EDFC1F8" or
                "BA5B7D77-1E88-438B-93DE-9E4ADCB9328E" or
                "F9A1A1D7-2B46-4606-9777-820577D35040" or
                "69C93C0F-8A44-4953-B088-AE56A714F42C" or
                "2495368F-CC16-4059-8B7A-862015340DB1" or
                "55BC372E-9D36-47DA-B027-C91CD421CABC" or
                "4F482DF4-FD1C-4091-ADE2-BCBAA9098438" or
                "E32760A4-3736-41F6-83A1-3CEC8B57B347" or
                "53141F8D-7B4B-4284-B3DE-564F97A5CE3F" or
                "131D54D5-BAD1-4775-9146-F503A15D714D" or
                "3CA9A69C-B167-445C-B853-19F6C7F8030C" or
                "A1413B96-D48D-428F-82E2-3C4348A2237E" or
                "9308B1E2-D662-430A-ACE7-468C8D7147C7" or
                "EB7C56C4-FBA4-4FC9-8842-96D51EB68079" or
                "0B7A0584-3A13-44B9-BB5F-13DDB5E0C7C7" or
                "151A3304-B8CD-4A31-9D67-74A4F9F4861C" or
                "9A8207E7-BFF9-433A-BC23-88A33F22CB50" or
                "2FF1CEA8-9BE1-4C7B-ADEE-DD7648CE550B" or
                "455117DD-5043-4362-B8B9-7350B60F8EFE" or
                "2E3E24F6-043E-4027-9782-25B70269DDF8" or
                "A51ECC89-DD82-4731-9FAA-AB3D4E038EDC" or
                "D86C89D3-3A07-4BD2-BA4F-BC3CD082B5B1" or
                "DC41FF6B-495B-44CF-941E-9895ADE9423A" or
                "E708777A-2B21-4E84-B1DB-A28DB3606426" or
                "4B2E633F-6AF1-46EE-8378-E4C7F6452BAD" or
                "1E045AD6-66F9-4F0B-901C-68C46C89E8DA" or
                "799686B6-9CFA-4848-A0E7-B33149AB940C" or
                "37F13667-BC77-4742-829B-1C43FA404C1F" or
                "641FA899-FAA0-455B-B626-646E5FBE785A" or
                "06B94D5B-ADB1-4285-9BBB-B014706BD51E" or
                "DBA24D99-B7E1-40F3-A7F7-8A47D4433392" or
                "CD7FCB14-F808-415C-A8B7-11C512C275B4" or
                "E8C04507-0C9D-429C-9BBE-166C3ECA4B5C" or
                "1909EBDF-467D-4565-AD5C-CD5D9084E4C3" or
                "2F875F0C-54AA-47CE-B639-FE5E3ED9841B" or
                "032CDF7B-6787-4612-B3D1-03E0D3FD2F53" or
                "935B0020-889B-4A94-9563-EC0E4127E8E3" or
                "EFCA74B2-AD85-4C30-8DE8-8115CC6DFDD2" or
                "F5A34CE2-322E-4ED9-A75F-FC8660AE33D8" or
                "687E54EA-BD62-4B6E-B967-EA82CDEFF4FE" or
                "B6BCB0BC-4AD1-4B82-B631-ED01F30AED92" or
                "Trassir_GUITemplate" => "AX_RUBEZH_R3_CONTROLLER_SENSOR",
            "F5961222-9C6A-4359-8F5E-42044889BB12" or
                "1F0C4478-12FB-46C6-95DA-D70B65687579" or
                "7C4B1A3E-BC00-4542-9AB7-061D2AE92BA2" or
                "145B6D5B-FD19-4E1F-8ED3-70923A11232B" or
                "4375B5B7-6DCA-4272-94AA-3A0CB9DF1605" or
                "CEF05EF4-1D3E-41AC-AA76-9B8441A8C1D1" or
                "FBCCCC0C-5109-47B6-AC6C-2BE086697339" or
                "51208C9E-3755-472C-986F-A713DCF6A477" or
                "178A4C91-2B3E-4A91-898C-839AD37A2D4A" or
                "BF859A6B-3683-4E10-AB58-5968B3855977" or
                "90240DFA-BC5B-4B2A-B80C-DFC19558AC84" or
                "18BAE36B-2887-4E18-8256-30CABF9DA330" or
                "A5D918AB-09A6-4C68-BBF6-ED1F3D388CF6" or
                "19B769A4-5DCD-4504-BCB1-CECE40D1943F" or
                "1AE95DB7-25F6-4523-8813-06C43A673F37" or
                "DD9E5679-4EB9-4D43-BD56-F1AD0AD4526D" or
                "FD76C384-EBA4-4154-ABE7-5AFF182EE524" or
                "4647E0A7-5214-48DA-A039-68D9F3B045C0" or
                "0F248219-E128-454B-89E7-60CFDBBFCF03" or
                "F9D7B7DA-35D3-4490-A863-2EFF0D07EF89" or
                "182674FD-E692-4687-B20D-2C511F6C34D3" or
                "E1DBA2AC-99BE-44A9-8130-5FA6A4B275A1" or
                "F9B75227-0218-445B-9CC3-BF5CDF9C5D3D" or
                "4A60242A-572E-41A8-8B87-2FE6B6DC4ACE" or
                "2D078D43-4D3B-497C-9956-990363D9B19B" or
                "043FBBE0-8733-4C8D-BE0C-E5820DBF7039" or
                "33A85F87-E34C-45D6-B4CE-A4FB71A36C28" or
                "4935848F-0084-4151-A0C8-3A900E3CB5C5" or
                "05323D14-9070-44B8-B91C-BE024F10E267" or
                "713702A8-E3A1-4328-9A43-DE9CB5167133" or
                "3268E93C-A532-4CB1-A60A-FA95713EE1BD" or
                "C6A963F8-9F89-48E7-A492-77F7BD6E7892" or
                "524505D6-0734-4812-9903-034E65E4ADCB" or
                "12AC9AAF-0A77-447D-BE5B-367D3CF1D292" or
                "EA5F5372-C76C-4E92-B879-0AFA0EE979C7" or
                "A7C09BA8-DD00-484C-8BEA-245F2920DFBB" or
                "3CB0E7FB-670F-4F32-8123-4B310AEE1DB8" or
                "15E38FA6-DC41-454B-83E5-D7789064B2E1" or
                "C88FFFB4-345D-4698-8CC5-53B8B8E8475D" or
                "D76087A6-1E2F-4C09-AF40-893497B18CD2" or
                "610BAAFD-EF70-4861-8548-0F9354EFC48C" => "AX_RUBEZH_R3_CONTROLLER_RELAY",
            "9088111D-E3CE-4BB4-B805-687BB3C1EF7E" or
                "91FA2B42-9779-4905-8015-732EF09EED55" or
                "B9F5DBC2-AD6E-4725-96F1-7464A2A06F90" or
                "6298807D-850B-4C65-8792-A4EAB2A4A72A" or
                "8AB16267-7E29-42EF-BD7F-AC9E256E4C10" or
                "3FBF533A-9ADF-4016-92C4-7476B3BA4B5E" or
                "08A68F81-8059-441B-BD63-636C4AD3538F" or
                "19F7F3FF-B6CA-47D0-828A-753F47CD3C4C" or
                "7E924464-A222-48C8-BB0A-28B57A6D58BF" or
                "DB3AAD10-CDFA-481D-94FB-78F95A64D637" or
                "2B2A4A9B-B773-4517-B468-82191F50CC43" or
                "F3F4FAA3-F915-4DCF-86A2-9EE20CFE1D7B" or
                "27A561EC-F917-4E5C-8A77-D58E8F715E8C" or
                "FF19AA8E-BB31-4E95-9AA7-0152CD890C16" or
                "CCA433D8-C5E2-491F-AB95-A8D49C179DB1" or
                "52BCA69F-0BCD-4EAB-8BCE-874D3942D9E4" or
                "C71A72CB-B2AF-4DAC-862E-A5071AF94690" or
                "0CD7604C-E97E-4774-8CCB-1CDFA7A61AEA" or
                "A5AFEF4C-097C-4886-8F42-CE0EC27783F9" or
                "F3637ABE-D949-4404-9270-E35D986D5893" or
                "AF05094E-4556-4CEE-A3F3-981149264E89" or
                "AB3EF7B1-68AD-4A1B-88A8-997357C3FC5B" or
                "6636AF15-F8D7-44F8-8AA3-62DA77B41B42" or
                "E495C37A-A414-4B47-AF24-FEC1F9E43D86" or
                "A15D9258-D5B5-4A81-A60A-3C9A308FB528" or
                "Trassir_Channel" or
                "RVI_Channel" or
                "BB31599B-2601-48EB-B56F-33B880918633" => "AX_RUBEZH_R3_CONTROLLER_LOOP",
            "089B0073-F13A-4ADD-A0DB-491E34F53A90" or
                "7A99921C-34A0-43BC-9E4B-129FE699CC3A" or
                "D294BA40-B45A-4514-BFE9-6CC12782AD8F" or
                "377A568A-9006-4820-A1EC-4FC2874F622C" or
                "9F9E8533-0FB5-44A7-95ED-6427504DCA43" or
                "7905CFF8-C154-40D8-B0F0-A16C2A9FD5FB" or
                "4A54AEE0-81C0-4E35-B4C7-5A31B8AC29DC" or
                "754B2B70-66F7-41A0-B106-FEC80A907927" or
                "90218187-E709-41E1-AA9B-2AB32D1D9D18" or
                "3D62E171-C6FE-4C05-A12B-EB03046EAB4A" or
                "8BFF7596-AEF4-4BEE-9D67-1AE3DC63CA94" or
                "68E8E353-8CFC-4C54-A1A8-D6B6BF4FD20F" or
                "ED58E7EB-BA88-4729-97FF-427EBC822E81" or
                "8AFC9569-9725-4C27-8815-18167642CA29" or
                "40DAB36C-2353-4BFD-A1FE-8F542EC15D49" or
                "8DA221DE-A2BF-4C71-AE63-B9C1E2CA024B" or
                "8A18E2E6-7ED7-4D3F-8DFA-1E042671F072" or
                "C05C55E1-1300-42D2-9CE9-D3D8DF4A1C7E" or
                "4691B263-40F5-4F5E-8678-C6873888C6E2" or
                "B8B1EBA0-BAB8-4DE6-8E85-62DC6AF9B5C4" or
                "6B0BCCA7-829A-4189-B419-F6CC2E993591" or
                "B53C091B-2B16-4D7B-ADE8-10CF69D47998" or
                "8F6AF35D-DF1C-480C-9E4C-5FCB752134FB" => "AX_RUBEZH_R3_CONTROLLER_LOOP_RELAY",
            "4529DC77D-3BA8-4ED4-AC25-CF7E325CE261" or
                "6C46FAE4-5548-4B03-B909-A6C5F83AE21C" or
                "E486745F-6130-4027-9C01-465DE5415BBF" or
                "EF6A4496-7F15-4FDC-9D40-54C80C7A2500" or
                "41D63AE4-F2CB-4C7C-9442-2600C4A02FAF" or
                "6684BDB5-6627-4B8E-A5E3-CCD61B0C8D2E" or
                "346A1D66-9AE0-402A-AEE4-006AB193919F" or
                "F1434A51-FAA3-4F53-9DCB-3BF7C85906D3" or
                "DDF5F0F4-7942-4D3D-BA96-CEEAA40B550E" or
                "4A7DD518-8DBA-40BF-99FB-E512C925CEFF" or
                "375B8394-FC13-478D-9CD2-B91E679DE45A" or
                "691B67BB-8A1B-4FAE-B3B6-F749E4CDB662" or
                "2DA28896-FC7D-4F0B-9E9D-260D9EF8E44C" or
                "AC848F6E-1C55-400E-8350-7AAB1F0C952A" or
                "DD0501AD-FC66-41BE-A2CC-8CFA1B5FA7CE" or
                "122093EB-1602-45E1-A2CB-CC2D2AC5EE4B" or
                "36A93A6F-F826-4453-88A5-827632690E3B" or
                "D8997F3B-64C4-4037-B176-DE15546CE568" or
                "D57CDEF3-ACBC-4773-955E-22A1F016D025" or
                "CFD407D1-5D19-43EC-9650-A86EC4422EC6" or
                "4933EC68-DCCA-4F5D-9AAB-B973F5342F45" or
                "38233886-D6CB-4896-962B-F8802593DAC9" or
                "17C6AF22-B57A-47F6-8AEC-E931DE22006B" or
                "A7432BA1-23BD-4884-92BB-C093C1E7D0FB" or
                "2B93E733-5B4D-40CD-BF5F-713B9776D849" or
                "F8B38442-06AC-4EFF-BE8F-51AD7A22559E" or
                "6A7161E6-10ED-4530-B464-5AACB79EACFA" or
                "F1AE9B2F-6D20-4E25-AE95-D20785D3EDC0" or
                "94A77E89-DE50-443A-A4E9-13CB11A05FF8" or
                "BDBC8096-63A9-4892-B019-128D62632572" or
                "BFD12628-B7CE-485A-9080-D3D9ECFB8190" or
                "AFE65387-F52D-4612-86DC-C681DB76B343" or
                "42E37F0A-51AC-4F13-8ADD-717557550C79" or
                "20086327-92CD-4591-A1CD-73AD142E5BD4" or
                "66425746-CDB2-41F8-B422-D2CA91ACC855" or
                "FC767240-0D66-44E0-A4BA-B4AE646D1BDC" or
                "B5FFBE96-A481-4D37-A570-C28C716114BA" or
                "DF651039-98F9-4DE3-A8EE-934B52D99C57" or
                "D1B955BC-A36E-483D-9F07-32FF6F0BB4A1" or
                "7B727CF1-81BE-4995-B5F5-834063E67C11" or
                "A9E54D2B-2640-49A1-8027-88090A436A9A" or
                "8E29C913-A6A6-4599-BF36-1D37178E954E" or
                "RVI_Stream" or
                "Trassir_SIMTZone" or
                "Trassir_SIMTBorder" or
                "2999B03B-6BC4-4A38-86D6-54901EE7BE1B" or
                "FA99574C-65FB-4B01-AFF6-2BC297EBB3D5" => "AX_RUBEZH_R3_CONTROLLER_LOOP_SENSOR",
            _ => string.Empty
        };

        return result;
    }

    /// <summary>
    /// Rewrites a base type for devices below a channel or USB controller. Outside corrected mode
    /// the type is returned unchanged only when correction is None; needCorrect false together with
    /// a set mode yields "".
    /// </summary>
    private static string correctType(this string internalType, bool needCorrect, Correction correction)
    {
        if (!needCorrect)
        {
            return correction == Correction.None ? internalType : "";
        }

        // In corrected mode only the six CONTROLLER families have arms, each gaining a CHANNEL or
        // USB infix by mode. For example, AX_RUBEZH_R3_CONTROLLER_SENSOR under ToUsbDevice becomes
        // AX_RUBEZH_R3_USB_CONTROLLER_SENSOR, and plain AX_RUBEZH_R3_CONTROLLER under ToUsbDevice
        // becomes the USB-controller type itself. LOOP, CHANNEL, USB_CONTROLLER and "" fall to the
        // default arm and become "", as does any mode other than the two listed, so such devices
        // are dropped when they sit inside a corrected subtree.
        return internalType switch
        {
            "AX_RUBEZH_R3_CONTROLLER" => correction switch
            {
                Correction.ToChannelDevice => "AX_RUBEZH_R3_CHANNEL_CONTROLLER",
                Correction.ToUsbDevice => "AX_RUBEZH_R3_USB_CONTROLLER",
                _ => "",
            },
            "AX_RUBEZH_R3_CONTROLLER_LOOP" => correction switch
            {
                Correction.ToChannelDevice => "AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP",
                Correction.ToUsbDevice => "AX_RUBEZH_R3_USB_CONTROLLER_LOOP",
                _ => "",
            },
            "AX_RUBEZH_R3_CONTROLLER_LOOP_SENSOR" => correction switch
            {
                Correction.ToChannelDevice => "AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_SENSOR",
                Correction.ToUsbDevice => "AX_RUBEZH_R3_USB_CONTROLLER_LOOP_SENSOR",
                _ => "",
            },
            "AX_RUBEZH_R3_CONTROLLER_LOOP_RELAY" => correction switch
            {
                Correction.ToChannelDevice => "AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_RELAY",
                Correction.ToUsbDevice => "AX_RUBEZH_R3_USB_CONTROLLER_LOOP_RELAY",
                _ => "",
            },
            "AX_RUBEZH_R3_CONTROLLER_SENSOR" => correction switch
            {
                Correction.ToChannelDevice => "AX_RUBEZH_R3_CHANNEL_CONTROLLER_SENSOR",
                Correction.ToUsbDevice => "AX_RUBEZH_R3_USB_CONTROLLER_SENSOR",
                _ => "",
            },
            "AX_RUBEZH_R3_CONTROLLER_RELAY" => correction switch
            {
                Correction.ToChannelDevice => "AX_RUBEZH_R3_CHANNEL_CONTROLLER_RELAY",
                Correction.ToUsbDevice => "AX_RUBEZH_R3_USB_CONTROLLER_RELAY",
                _ => "",
            },
            _ => "",
        };
    }
}
