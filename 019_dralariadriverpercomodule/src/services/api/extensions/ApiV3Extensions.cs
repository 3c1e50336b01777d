/*
 * Converts v3 transport models to and from driver output models. Verify and VerifyOutput are
 * copied field by field in both directions. IO and reader configs become DeviceOutput entries
 * whose address is the number plus one. CreatePadArea groups IO entries into one parent device per
 * pad category, and private filters sort them by function.
 */
using System.Collections.Generic;
using System.Linq;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.transports.models.v3.config.io;
using dralaria.driver.perco.module.services.transports.models.v3.config.reader;
using dralaria.driver.perco.module.services.transports.models.v3.verify;

namespace dralaria.driver.perco.module.services.api.extensions;

internal static class ApiV3Extensions
{
    /// <summary>
    /// A plain field copy. A field added to both types must be added here and in the reverse
    /// mapping.
    /// </summary>
    internal static VerifyOutput Create(this Verify verify) =>
        new()
        {
            Acm = verify.Acm,
            Card = verify.Card,
            Device = verify.Device,
            Dir = verify.Dir,
            Id = verify.Id,
            IdType = verify.IdType,
            Number = verify.Number,
            PlaceViolation = verify.PlaceViolation,
            Reply = verify.Reply,
            Request = verify.Request,
            TimeViolation = verify.TimeViolation,
            Uid = verify.Uid,
            UserType = verify.UserType
        };

    internal static Verify Create(this VerifyOutput verify) =>
        new()
        {
            Acm = verify.Acm,
            Card = verify.Card,
            Device = verify.Device,
            Dir = verify.Dir,
            Id = verify.Id,
            IdType = verify.IdType,
            Number = verify.Number,
            PlaceViolation = verify.PlaceViolation,
            Reply = verify.Reply,
            Request = verify.Request,
            TimeViolation = verify.TimeViolation,
            Uid = verify.Uid,
            UserType = verify.UserType
        };


    /// <summary>
    /// The address is stored both as Address and under "address" in Settings. For example, Number 3
    /// gives 4 in both places. The other settings pass through unchanged for the caller's type.
    /// </summary>
    internal static DeviceOutput Create(this IO io, string type) => new()
    {
        Address = io.Number + 1,
        DeviceType = type,
        Settings = new Dictionary<string, object>
        {
            ["address"] = io.Number + 1,
            ["function"] = io.Function,
            ["normal_state"] = io.NormalState,
            ["resource_number"] = io.ResourceNumber,
            ["debounce"] = io.Debounce,
            ["resource_direction"] = io.ResourceDirection
        }
    };


    /// <summary>
    /// The reader's ExdevDirection is exposed in Settings under the key "direction".
    /// </summary>
    internal static DeviceOutput Create(this ReaderConfig reader) => new()
    {
        Address = reader.Number + 1,
        DeviceType = "DRALARIA_PERCO_READER_OBJ",
        Settings = new Dictionary<string, object>
        {
            ["address"] = reader.Number + 1,
            ["type"] = reader.Type,
            ["direction"] = reader.ExdevDirection,
        }
    };


    /// <summary>
    /// The area keeps the number it is given, with no plus one, while each child still gets its IO
    /// number plus one. An unrecognized type gives an area with an empty Children array. ToArray
    /// enumerates the filter once here.
    /// </summary>
    internal static DeviceOutput CreatePadArea(this IEnumerable<IO> pads, string type, int number)
    {
        var device = new DeviceOutput
        {
            Address = number,
            DeviceType = type,
            Settings = new Dictionary<string, object>
            {
                ["address"] = number,
            },
            Children = type switch
            {
                "DRALARIA_PERCO_PADS_SYS" => pads.getSysIO().ToArray(),
                "DRALARIA_PERCO_PADS_INPUTS" => pads.getInputs().ToArray(),
                "DRALARIA_PERCO_PADS_OUTPUTS" => pads.getOutputs().ToArray(),
                _ => Enumerable.Empty<DeviceOutput>().ToArray()
            }
        };

        return device;
    }

    /// <summary>
    /// Any function other than exactly "input" or "output", including null, counts as a system pad.
    /// Every IO entry therefore lands in exactly one of the three groups.
    /// </summary>
    private static IEnumerable<DeviceOutput> getSysIO(this IEnumerable<IO> pads)
    {
        foreach (var pad in pads.Where(x => x.Function is not "input" and not "output"))
        {
            yield return pad.Create("DRALARIA_PERCO_PAD_SYS_INPUT");
        }
    }

    /// <summary>
    /// Only entries whose function is exactly "input" are kept.
    /// </summary>
    private static IEnumerable<DeviceOutput> getInputs(this IEnumerable<IO> pads)
    {
        foreach (var pad in pads.Where(x => x.Function is "input"))
        {
            yield return pad.Create("DRALARIA_PERCO_PAD_INPUT");
        }
    }

    /// <summary>
    /// Only entries whose function is exactly "output" are kept.
    /// </summary>
    private static IEnumerable<DeviceOutput> getOutputs(this IEnumerable<IO> pads)
    {
        foreach (var pad in pads.Where(x => x.Function is "output"))
        {
            yield return pad.Create("DRALARIA_PERCO_PAD_OUTPUT");
        }
    }
}
