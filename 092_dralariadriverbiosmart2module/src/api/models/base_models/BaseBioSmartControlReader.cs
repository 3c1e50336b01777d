/*
 * Turns a read request into a stream of ReaderResponse values. It checks the option against the
 * subclass's Options, validates the uid, then asks the shared SDK client to scan a card or
 * biometric templates. Every branch yields exactly one response and then ends. Subclasses supply
 * only Options, and the static Create picks the subclass from the SDK client's runtime type.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.resources;
using dralaria.boilerplate.data.service;
using dralaria.driver.biosmart2.module.api.models.implements;
using static dralaria.driver.biosmart2.module.dsdk.DeviceSDK;
using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.api.models.base_models
{
    public abstract class BaseBioSmartControlReader : IControlReader
    {
        /// <summary>
        /// Set once by the subclass constructor; every scan call and LastError read in this class
        /// goes through it.
        /// </summary>
        private readonly BaseBioSmartSdkClient _sdkClient;
        public abstract ReaderOption Options { get; }

        protected BaseBioSmartControlReader(BaseBioSmartSdkClient sdkClient)
        {
            _sdkClient = sdkClient;
        }

        public virtual async IAsyncEnumerable<ReaderResponse> GetIdentifier(string uid, ReaderOption option,
            CancellationToken token)
        {
            // HasFlag is true only when every bit of option is set in Options. A combined value
            // such as Read|Finger can therefore pass here and still end in the default branch.
            // This check runs before the uid check, so an unsupported option is reported even for
            // an empty uid.
            if (!Options.HasFlag(option))
            {
                yield return new ReaderResponse(DataError.ReaderError,
                    $"Reader with uid don't support ReaderOption = {option}");
                yield break;
            }

            // Rejects null, empty and whitespace-only uids; the uid is not passed on to the SDK
            // client.
            if (string.IsNullOrWhiteSpace(uid))
            {
                yield return new ReaderResponse(DataError.ReaderError, "UID of reader can not be null or zero");
                yield break;
            }

            switch (option)
            {
                // The when guard sends a supported option to default when the client lacks the
                // feature, giving NotSupported instead of a device call.
                case ReaderOption.Read when _sdkClient.HasFeature(Features.ScanCard):
                    // On failure, the client's LastError goes into the message and the out value
                    // is not used.
                    if (!_sdkClient.ScanCard(out var cardNumber))
                    {
                        yield return new ReaderResponse(DataError.ReaderError,
                            $"Failed to read card. CodeError = {_sdkClient.LastError}");
                        yield break;
                    }

                    // A zero card number means no card was seen, so it is reported as
                    // EmptyIdentifiers rather than as a reader error.
                    if (cardNumber == 0)
                    {
                        yield return new ReaderResponse(DataError.EmptyIdentifiers,
                            "No card detected. CardNumber = 0 is not valid");
                        yield break;
                    }

                    // The low 16 bits become Card and the next 16 bits become Facility, and any
                    // higher bits are dropped. For example, 0x0012ABCD gives Card 0xABCD and
                    // Facility 0x0012.
                    var cardIdentifier = new Identifier<Wiegand>()
                    {
                        Id = new Wiegand()
                        {
                            Card = (uint)(cardNumber & 0xFFFF),
                            Facility = (uint)((cardNumber >> 16) & 0xFFFF),
                            Size = 3
                        }
                    };
                    yield return new ReaderResponse(DataError.None, string.Empty, cardIdentifier);
                    yield break;
                case ReaderOption.Finger when _sdkClient.HasFeature(Features.ScanBiometric):
                    var setting = new DSDK_SCAN_SETTINGS()
                    {
                        finger_id = 0,
                        required_quality = 0
                    };

                    var userTemplates = new List<DSDK_USER_TEMPLATE>();
                    if (!_sdkClient.ScanBiometric(ref setting, ref userTemplates))
                    {
                        yield return new ReaderResponse(DataError.ReaderError,
                            $"Failed to read card. CodeError = {_sdkClient.LastError}");
                        yield break;
                    }

                    // Each template becomes one Finger identifier with the same fixed Id, Index 0
                    // and the template bytes as its resource. An empty list yields an empty array,
                    // still with DataError.None.
                    var fingerIdentifier = new IIdentifier[userTemplates.Count];
                    for (var i = 0; i < userTemplates.Count; i++)
                    {
                        fingerIdentifier[i] = new Identifier<Finger>()
                        {
                            Id = new Finger
                            {
                                Id = "biosmart2",
                                Index = 0,
                                Resource = new BinaryResource(userTemplates[i].data),
                            }
                        };
                    }

                    yield return new ReaderResponse(DataError.None, string.Empty, fingerIdentifier);
                    yield break;
                // Reached for an option without a case, for a combined option, or when the client
                // lacks the feature a case requires.
                default:
                    yield return new ReaderResponse(DataError.NotSupported, "Reader not supported");
                    yield break;
            }
        }

        /// <summary>
        /// This method is not an iterator, so the exception is thrown as soon as it is called,
        /// before any enumeration.
        /// </summary>
        public IAsyncEnumerable<ReaderResponse> SetIdentifier(string uid, IIdentifier id,
            CancellationToken token)
        {
            throw new NotImplementedException("SetIdentifier not implemented for BioSmart");
        }

        /// <summary>
        /// Any other client type, and null, matches the discard and gives null, so callers must
        /// check the result.
        /// </summary>
        public static BaseBioSmartControlReader? Create(BaseBioSmartSdkClient sdkClient)
        {
            return sdkClient switch
            {
                BioSmart4SdkClient biosmart => new BioSmart4ControlReader(biosmart),
                BioSmartMiniSdkClient miniSdk => new BioSmartMiniControlReader(miniSdk),
                BioSmartPvwmSdkClient pvwmSdk => new BioSmartPvwmControlReader(pvwmSdk),
                _ => null
            };
        }
    }
}
