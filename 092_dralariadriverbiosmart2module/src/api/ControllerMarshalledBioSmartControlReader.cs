/*
 * Adapts a BioSmart reader so that card and fingerprint scans are requested through a
 * ControllerClient for one reader serial, and turns each scan result into ReaderResponse values.
 * The constructor copies the wrapped reader's Options once and keeps no reference to that reader.
 * GetIdentifier is an async stream that checks the requested option, then the uid, and then awaits
 * a single scan call. Every path yields exactly one response before ending, so callers can read
 * just the first item.
 */
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.resources;
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.api;

internal sealed class ControllerMarshalledBioSmartControlReader : BaseBioSmartControlReader
{
    private readonly ControllerClient _client;
    private readonly uint             _readerSerial;
    private readonly ReaderOption     _options;

    public ControllerMarshalledBioSmartControlReader(ControllerClient             client,
                                                     uint                         readerSerial,
                                                     BaseBioSmartControlReader              inner,
                                                     BaseBioSmartSdkClient      sdkClient) : base(sdkClient)
    {
        _client       = client;
        _readerSerial = readerSerial;
        // Captured once and copied by value, so later changes on the inner reader are not
        // reflected here.
        _options      = inner.Options;
    }

    public override ReaderOption Options => _options;

    public override async IAsyncEnumerable<ReaderResponse> GetIdentifier(string                                   uid,
                                                                         ReaderOption                             option,
                                                                         [EnumeratorCancellation]CancellationToken token)
    {
        // Prekontrola
        if (!Options.HasFlag(option))
        {
            // HasFlag requires every bit of option to be set, so a combined option passes only if
            // all its parts are supported, and an option value of zero always passes.
            yield return new ReaderResponse(DataError.ReaderError, $"Reader with uid don't support ReaderOption = {option}");
            yield break;
        }
        if (string.IsNullOrWhiteSpace(uid))
        {
            // Whitespace-only strings are rejected as well as null and empty ones.
            yield return new ReaderResponse(DataError.ReaderError, "UID of reader can not be null or zero");
            yield break;
        }

        switch (option)
        {
            case ReaderOption.Read:
                {
                    (bool res, bool readOk, ulong card, int codeError) = await _client.ScanCardAsync(_readerSerial, token);
                    // A false res is mapped to NotSupported, while a false readOk below becomes
                    // ReaderError carrying the returned code.
                    if (!res)
                    {
                        yield return new ReaderResponse(DataError.NotSupported, $"Reader not supported");
                        yield break;
                    }
                    if (!readOk)
                    {
                        yield return new ReaderResponse(DataError.ReaderError, $"Failed to read card. CodeError = {codeError}");
                        yield break;
                    }

                    // Zero is treated as no card present, so the caller gets EmptyIdentifiers and can
                    // poll again.
                    if (card == 0)
                    {
                        yield return new ReaderResponse(DataError.EmptyIdentifiers, $"No card detected. CardNumber = 0 is not valid");
                        yield break;
                    }

                    // The low 16 bits become Card and the next 16 become Facility, and bits above
                    // 32 are dropped. For card 0x00123456, Card is 0x3456 (13398) and Facility is
                    // 0x12 (18). Size is fixed at 3 whatever the value.
                    IIdentifier iden = new Identifier<Wiegand>
                    {
                        Id = new Wiegand
                        {
                            Card     = (uint)(card          & 0xFFFF),
                            Facility = (uint)(card >> 16) & 0xFFFF,
                            Size     = 3
                        }
                    };

                    yield return new ReaderResponse(DataError.NoError, string.Empty, iden);
                }
                break;
            case ReaderOption.Finger:
                {
                    (bool res, bool okRead, List<DeviceSDK.DSDK_USER_TEMPLATE> data, int code) = await _client.ScanBiometricAsync(_readerSerial, token);
                    if (!res)
                    {
                        yield return new ReaderResponse(DataError.NotSupported, $"Reader not supported");
                        yield break;
                    }
                    if (!okRead)
                    {
                        yield return new ReaderResponse(DataError.ReaderError, $"Failed to read card. CodeError = {code}");
                        yield break;
                    }

                    // One Finger identifier is built per returned template, each with the same Id
                    // and Index 0; an empty template list still yields NoError with an empty
                    // array.
                    IIdentifier[] ids = new IIdentifier[data.Count];
                    for (int i = 0; i < data.Count; i++)
                    {
                        ids[i] = new Identifier<Finger>
                        {
                            Id = new Finger
                            {
                                Id       = "biosmart2",
                                Index    = 0,
                                Resource = new BinaryResource(data[i].data)
                            }
                        };
                    }

                    // All templates go out in a single response rather than one per template.
                    yield return new ReaderResponse(DataError.NoError, string.Empty, ids);
                }
                break;
            // Reached by any option other than Read or Finger that passes the HasFlag check,
            // including combined flags.
            default:
                yield return new ReaderResponse(DataError.NotSupported, "Reader not supported");
                break;
        }
    }
}
