/*
 * Uploads each reader's configuration and then the configuration of the child devices bound to
 * that reader, streaming one result per setup call. For every reader of every executor it builds a
 * fresh 4x4 verification grid and sends the reader setup. It then scans the root's children for
 * alcobaryer, external-device or remote-controller units at one of the reader's addresses and
 * sends their setup with the same grid. Results are produced lazily, so nothing is sent until the
 * caller enumerates.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.unit;
using dralaria.driver.perco.module.unit.child;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.perco.module.services.extensions;

internal static class ConfigExtensions
{
    internal static async IAsyncEnumerable<ApiResult<IUnit>> UploadConfig(this IConfigApi api,
        IUnit root,
        IReadOnlyCollection<(Executor, IEnumerable<Reader>)> exReaders,
        [EnumeratorCancellation]CancellationToken token)
    {
        foreach (var (exController, devices) in exReaders)
        foreach (var reader in devices)
        {
            // A new grid is built per reader, so markers from one reader's children never carry
            // over to the next; only row 0 is ever written.
            var verifies = new[] { new[] { "", "", "", "" }, new[] { "", "", "", "" }, new[] { "", "", "", "" }, new[] { "", "", "", "" } };
            if (reader.IsVerify)
            {
                verifies[0][0] = "software";
            }

            var result = await api.Setup(exController, reader, verifies, token);

            // The reader's result is yielded even when it failed, and child setup still goes
            // ahead.
            yield return new ApiResult<IUnit>(result.IsOK, result.Message, result.ErrorCode, reader);

            foreach (var child in root.GetChildren())
            {
                if (child is not ChildDevice childDevice) continue;

                if (!isVerificationDevice(reader, childDevice)) continue;

                // Each setup overload stamps its own slot in row 0 and the grid is shared, so
                // markers accumulate. For a verifying reader whose alcobaryer comes before its
                // remote controller, row 0 is sent as software,alcobaryer,"","" and then as
                // software,alcobaryer,"",rc.
                var task = child switch
                {
                    Alcobaryer alc => setup(api, alc, reader, ref verifies, token),
                    ExternalDevice ed => setup(api, ed, reader, ref verifies, token),
                    RemoteController rc => setup(api, rc, reader, ref verifies, token),
                    _ => null
                };

                // A ChildDevice of any other type is skipped and yields no result.
                if (task is null) continue;

                result = await task;

                yield return new ApiResult<IUnit>(result.IsOK, result.Message, result.ErrorCode, child);
            }
        }
    }

    /// <summary>
    /// Returns true when the device's address equals any of the reader's three bound device
    /// addresses.
    /// </summary>
    private static bool isVerificationDevice(Reader reader, ChildDevice device)
    {
        return reader.AlcobaryerAddress == device.Address
               || reader.ExternalDeviceAddress == device.Address
               || reader.RemoteControllerAddress == device.Address;
    }

    /// <summary>
    /// The inner arrays are changed in place, so the caller sees each stamp through its own
    /// reference to the grid.
    /// </summary>
    private static Task<ApiResult> setup(IConfigApi api,
        Alcobaryer alcobaryer,
        Reader reader,
        ref string[][] verifies,
        CancellationToken token)
    {
        verifies[0][1] = "alcobaryer";
        return api.Setup(alcobaryer, reader, verifies, token);
    }

    private static Task<ApiResult> setup(IConfigApi api,
        ExternalDevice externalDevice,
        Reader reader,
        ref string[][] verifies,
        CancellationToken token)
    {
        verifies[0][2] = "ext_dev_1";
        return api.Setup(externalDevice, reader, verifies, token);
    }

    private static Task<ApiResult> setup(IConfigApi api,
        RemoteController remoteController,
        Reader reader,
        ref string[][] verifies,
        CancellationToken token)
    {
        verifies[0][3] = "rc";
        return api.Setup(remoteController, reader, verifies, token);
    }
}
