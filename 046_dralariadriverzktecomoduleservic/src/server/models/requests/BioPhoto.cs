/*
 * Integer codes for how a biometric photo is encoded and which kind of biometric it holds.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests;

enum BiophotoFormat : int {
    Base64 = 0,
    Url = 1
}  

enum BiophotoType : int {
    General = 0,
    Fingerprint = 1,
    FaceInfrared = 2,
    VoicePrint = 3,
    Iris = 4,
    Retina = 5,
    PalmPrint = 6,
    FingerVein = 7,
    Palm = 8,
    VisibleLightFace = 9
}
