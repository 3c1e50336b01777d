/*
 * Immutable record pairing a Valid flag with serial numbers, maximum counts and bit sets of
 * permitted types.
 */
using System.Collections;

namespace dralaria.driver.peridect_plus.module.api.models;

public record Limits(bool Valid, uint LCP1SerialNumber, uint LCP2SerialNumber, uint MaxDsp, BitArray IoTypes, uint MaxIoModules, BitArray CameraTypes, uint MaxCameras, BitArray RtuModes);
