/*
 * Expands one SDK client into the ordered set of module objects that represent it, choosing the
 * layout by the client's runtime type. The public Decompose hands off to a private iterator for
 * each client type. Each iterator yields through the BaseBioSmartObject factories, normally the
 * device object first and then its outputs, relays, inputs or reader. Because the private methods
 * are iterators, no factory call runs until the result is enumerated, and enumerating it again
 * repeats every call and produces new objects.
 */
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.driver.biosmart2.module.sdk.models.base_models;

namespace dralaria.driver.biosmart2.module.api;

internal static class BioSmartObjectDecomposer
{
    /// <summary>
    /// This method is not itself an iterator, so an unsupported client type throws as soon as it is
    /// called rather than on first enumeration. Cases are tested top to bottom, so if one listed
    /// client type derived from another, the earlier case would take it.
    /// </summary>
    public static IEnumerable<BaseBioSmartObject> Decompose(BaseBioSmartSdkClient sdkClient,
        uint?                                                                      serialNumberOfParent)
    {
        switch (sdkClient)
        {
            case BioSmart4SdkClient             client : return Decompose(client, serialNumberOfParent);
            case BioSmartUnipass2SdkClient      client : return Decompose(client, serialNumberOfParent);
            case BioSmartProxeSdkClient         client : return Decompose(client, serialNumberOfParent);
            case BioSmartMiniSdkClient          client : return Decompose(client, serialNumberOfParent);
            case BioSmartRfidSdkClient          client : return Decompose(client, serialNumberOfParent);
            case BioSmartPvwmSdkClient          client : return Decompose(client, serialNumberOfParent);
            default                                    : throw new NotImplementedException($"Decompose not implemented for type = {sdkClient.Type}");
        }
    }

    /// <summary>
    /// Yields only the device object.
    /// </summary>
    private static IEnumerable<BaseBioSmartObject> Decompose(BioSmartPvwmSdkClient sdkClient,
        uint?                                                                       serialNumberOfParent)
    {
        yield return BaseBioSmartObject.Create(sdkClient, serialNumberOfParent);
    }

    private static IEnumerable<BaseBioSmartObject> Decompose(BioSmart4SdkClient sdkClient,
        uint?                                                                   serialNumberOfParent)
    {
        yield return BaseBioSmartObject.Create(sdkClient, serialNumberOfParent);

        // The last argument pairs each SDK output with a consecutive index, 0 through 6 in yield
        // order; reordering these lines changes the sequence but not the pairing.
        yield return BaseBioSmartObject.CreateOutput(sdkClient, DeviceSDK.IOOut.IOO_RELAY_BUR_1,   0);
        yield return BaseBioSmartObject.CreateOutput(sdkClient, DeviceSDK.IOOut.IOO_RELAY_BUR_2,   1);
        yield return BaseBioSmartObject.CreateOutput(sdkClient, DeviceSDK.IOOut.IOO_LED_RED,       2);
        yield return BaseBioSmartObject.CreateOutput(sdkClient, DeviceSDK.IOOut.IOO_LED_BLUE,      3);
        yield return BaseBioSmartObject.CreateOutput(sdkClient, DeviceSDK.IOOut.IOO_LED_GREEN,     4);
        yield return BaseBioSmartObject.CreateOutput(sdkClient, DeviceSDK.IOOut.IOO_SPEAKER,       5);
        yield return BaseBioSmartObject.CreateOutput(sdkClient, DeviceSDK.IOOut.IOO_OPTORELAY,     6);

        // The reader comes last and takes the parent serial number rather than an index.
        yield return BaseBioSmartObject.CreateReader(sdkClient, serialNumberOfParent);
    }

    private static IEnumerable<BaseBioSmartObject> Decompose(BioSmartUnipass2SdkClient sdkClient,
        uint?                                                                          serialNumberOfParent)
    {
        yield return BaseBioSmartObject.Create(sdkClient, serialNumberOfParent);

        // Six inputs, indexed 0 to 5, with no SDK output value attached.
        yield return BaseBioSmartObject.CreateInput(sdkClient, 0);
        yield return BaseBioSmartObject.CreateInput(sdkClient, 1);
        yield return BaseBioSmartObject.CreateInput(sdkClient, 2);
        yield return BaseBioSmartObject.CreateInput(sdkClient, 3);
        yield return BaseBioSmartObject.CreateInput(sdkClient, 4);
        yield return BaseBioSmartObject.CreateInput(sdkClient, 5);
    }
    private static IEnumerable<BaseBioSmartObject> Decompose(BioSmartProxeSdkClient sdkClient,
        uint?                                                                       serialNumberOfParent)
    {
        yield return BaseBioSmartObject.Create(sdkClient, serialNumberOfParent);

        // Four outputs are indexed 0 to 3, and the relay and input indexes below restart at 0, so
        // an index is distinct only within its own kind of object.
        yield return BaseBioSmartObject.CreateOutput(sdkClient, DeviceSDK.IOOut.IOO_RELAY_1,     0);
        yield return BaseBioSmartObject.CreateOutput(sdkClient, DeviceSDK.IOOut.IOO_RELAY_2,     1);
        yield return BaseBioSmartObject.CreateOutput(sdkClient, DeviceSDK.IOOut.IOO_RELAY_BUR_1, 2);
        yield return BaseBioSmartObject.CreateOutput(sdkClient, DeviceSDK.IOOut.IOO_RELAY_BUR_2, 3);

        yield return BaseBioSmartObject.CreateRelay(sdkClient, 0);
        yield return BaseBioSmartObject.CreateRelay(sdkClient, 1);

        yield return BaseBioSmartObject.CreateInput(sdkClient, 0);
        yield return BaseBioSmartObject.CreateInput(sdkClient, 1);
        yield return BaseBioSmartObject.CreateInput(sdkClient, 2);
        yield return BaseBioSmartObject.CreateInput(sdkClient, 3);
        yield return BaseBioSmartObject.CreateInput(sdkClient, 4);
        yield return BaseBioSmartObject.CreateInput(sdkClient, 5);
    }
    private static IEnumerable<BaseBioSmartObject> Decompose(BioSmartMiniSdkClient sdkClient,
        uint?                                                                      serialNumberOfParent)
    {
        // As with the Pvwm layout, only the device object is produced.
        yield return BaseBioSmartObject.Create(sdkClient, serialNumberOfParent);
    }
    private static IEnumerable<BaseBioSmartObject> Decompose(BioSmartRfidSdkClient sdkClient,
        uint?                                                                      serialNumberOfParent)
    {
        // No device object is produced here: the parent serial number goes straight to the reader,
        // so the sequence has exactly one element.
        yield return BaseBioSmartObject.CreateReader(sdkClient, serialNumberOfParent);
    }
}
