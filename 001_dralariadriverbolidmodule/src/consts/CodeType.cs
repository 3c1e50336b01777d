namespace dralaria.driver.bolid.module.consts;

/// <summary>
/// Values are explicit and not contiguous, so new members must keep existing numbers; a stored or
/// transmitted value depends on them.
/// </summary>
internal enum CodeType
{
    Undefined = 0,
    PasswordProgram = 1,
    PinCode = 2,
    TouchMemoryCode = 3,
    ProxyCard = 4,
    CarNumber = 5,
    Fingerprint = 7,
    FaceFingerprint = 8,
    PalmFingerprint = 9,
    PinCode2 = 12,
    // The additional code's type: a PIN stored in touch-memory form, as CreateKey writes it.
    TouchMemoryCode2 = PinCode,
    FaceFingerprintS1007 = 16
}
