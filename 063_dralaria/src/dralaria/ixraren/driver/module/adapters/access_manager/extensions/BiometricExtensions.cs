/*
 * Converts biometric records between the access-manager BiometricDescriptor and the domain Finger,
 * Palm and Face types, in both directions. The domain side holds template data as Base64 text and
 * the descriptor holds raw bytes, so each Create method encodes and each descriptor builder
 * decodes. The descriptor builders also copy the blocked and anti-passback flags into BoolValue
 * wrappers, stamp the given person id and a fixed biometric constraint, and append the supplied
 * access levels, inherited access levels and extended properties to the descriptor's repeated
 * fields.
 */
using Ixraren.Am;
using dralaria.boilerplate.data.model;
using Google.Protobuf;

namespace dralaria.ixraren.driver.module.adapters.access_manager.extensions;

static class BiometricExtensions
{
    internal static Finger CreateFinger(this BiometricDescriptor descriptor)
    {
        // The blob bytes are re-encoded as Base64 because the domain Finger carries its template
        // as text; CreateFingerprintBiometricDescriptor decodes it back, so the bytes survive a
        // round trip unchanged.
        string base64 = Convert.ToBase64String(descriptor.Blob.ToByteArray());
        return new Finger(descriptor.Type, descriptor.Index, base64);
    }

    internal static Palm CreatePalm(this BiometricDescriptor descriptor)
    {
        string base64 = Convert.ToBase64String(descriptor.Blob.ToByteArray());
        return new Palm(descriptor.Type, descriptor.Index, base64);
    }

    internal static Face CreateFace(this BiometricDescriptor descriptor)
    {
        string base64 = Convert.ToBase64String(descriptor.Blob.ToByteArray());
        // Face gets no index, unlike Finger and Palm, so only Type and the template travel across.
        return new Face(descriptor.Type, base64);
    }

    /// <summary>
    /// The Base64 text must be valid, or Convert.FromBase64String throws FormatException before any
    /// descriptor is built. Each collection initializer appends the whole sequence to the matching
    /// repeated field, so an empty sequence leaves that field empty.
    /// </summary>
    internal static BiometricDescriptor CreateFingerprintBiometricDescriptor(
        this Identifier<Finger> identifier,
        string personId,
        IEnumerable<AccessLevelDescriptor> lvlDesc,
        IEnumerable<AccessLevelDescriptor> inheritedlvlDesc,
        IEnumerable<PropertyDescriptor> properies)
    {
        return new BiometricDescriptor
        {
            Type = identifier.Id.Id,
            Index = identifier.Id.Index,
            Constraint = BiometricConstraints.Fingerprint,
            Blob = ByteString.CopyFrom(Convert.FromBase64String(identifier.Id.Base64)),
            Blocked = new BoolValue { BoolValue_ = identifier.Blocked },
            AntiPassBack = new BoolValue { BoolValue_ = identifier.AntiPassBack },
            PersonId = personId,
            AccessLevels = { lvlDesc },
            InheritedAccessLevels = { inheritedlvlDesc },
            ExtendedParams = { properies },
        };
    }

    internal static BiometricDescriptor CreatePalmBiometricDescriptor(
        this Identifier<Palm> identifier,
        string personId,
        IEnumerable<AccessLevelDescriptor> lvlDesc,
        IEnumerable<AccessLevelDescriptor> inheritedlvlDesc,
        IEnumerable<PropertyDescriptor> properies)
    {
        return new BiometricDescriptor
        {
            Type = identifier.Id.Id,
            Index = identifier.Id.Index,
            Constraint = BiometricConstraints.Palm,
            Blob = ByteString.CopyFrom(Convert.FromBase64String(identifier.Id.Base64)),
            Blocked = new BoolValue { BoolValue_ = identifier.Blocked },
            AntiPassBack = new BoolValue { BoolValue_ = identifier.AntiPassBack },
            PersonId = personId,
            AccessLevels = { lvlDesc },
            InheritedAccessLevels = { inheritedlvlDesc },
            ExtendedParams = { properies },
        };
    }

    /// <summary>
    /// Index is left unset here, matching CreateFace, which reads none back; the constraint is
    /// always Face, never Photo.
    /// </summary>
    internal static BiometricDescriptor CreateFaceBiometricDescriptor(
        this Identifier<Face> identifier,
        string personId,
        IEnumerable<AccessLevelDescriptor> lvlDesc,
        IEnumerable<AccessLevelDescriptor> inheritedlvlDesc,
        IEnumerable<PropertyDescriptor> properies)
    {
        return new BiometricDescriptor
        {
            Type = identifier.Id.Id,
            Constraint = BiometricConstraints.Face,
            Blob = ByteString.CopyFrom(Convert.FromBase64String(identifier.Id.Base64)),
            Blocked = new BoolValue { BoolValue_ = identifier.Blocked },
            AntiPassBack = new BoolValue { BoolValue_ = identifier.AntiPassBack },
            PersonId = personId,
            AccessLevels = { lvlDesc },
            InheritedAccessLevels = { inheritedlvlDesc },
            ExtendedParams = { properies },
        };
    }
}
