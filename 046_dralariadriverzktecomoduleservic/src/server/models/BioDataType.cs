/*
 * Numbers biometric data kinds: zero for general, one to nine per modality.
 */
namespace dralaria.driver.zkteco.module.services.server.models;

public enum BioDataType
{
    General = 0,
    FingerPrint = 1,
    Face = 2,
    VoicePrint = 3,
    Iris = 4,
    Retina = 5,
    PalmPrint = 6,
    FingerVein = 7,
    Palm = 8,
    VisibleLightFace = 9,
}
