/*
 * Translates biometric records between the access manager's BiometricDescriptor messages and the
 * model's Finger, Palm and Face identifiers. The Create* methods that take a BiometricClient build
 * a bare model object whose template is a LazyBiometricResource built from the client and the
 * descriptor's PersonId. CreateIdentifier instead copies the blob that arrived with the descriptor
 * into a BinaryResource at once. The three Create*BiometricDescriptor methods go the other way:
 * PeopleConverter passes each one the owning person's uid plus the access levels and properties it
 * has already mapped, and the template bytes are read through the identifier's resource.
 */
using dralaria.boilerplate.data.model;
using dralaria.lib.am.client.module.access_manager.mapper;

using BinaryResource = dralaria.boilerplate.data.resources.BinaryResource;
using dralaria.lib.am.client.module.access_manager.resources;
using System.Linq;

namespace dralaria.lib.am.client.module.access_manager.extensions;

internal static class BiometricExtensions
{
    internal static Finger CreateFinger(
        this Ixraren.Am.BiometricDescriptor descriptor,
        BiometricClient client
    ) => new Finger(
            descriptor.DriverId,
            descriptor.Index,
            new LazyBiometricResource(
                client, descriptor.PersonId
            )
        );

    internal static Palm CreatePalm(
        this Ixraren.Am.BiometricDescriptor descriptor,
        BiometricClient client
    ) => new Palm(
            descriptor.DriverId,
            descriptor.Index,
            new LazyBiometricResource(
                client, descriptor.PersonId
            )
        );

    /// <summary>
    /// Unlike CreateFinger and CreatePalm, no Index is passed, so a face carries only its DriverId
    /// and the lazily built template resource.
    /// </summary>
    internal static Face CreateFace(
        this Ixraren.Am.BiometricDescriptor descriptor,
        BiometricClient client
    ) => new Face(
            descriptor.DriverId,
            new LazyBiometricResource(
                client, descriptor.PersonId
            )
        );

    /// <summary>
    /// Returns null when Constraint is not Fingerprint, Palm or Face. Callers that filter with
    /// OfType&lt;IIdentifier&gt;() drop that null, as the people converter does for mapped
    /// biometrics.
    /// </summary>
    internal static IIdentifier? CreateIdentifier(
        this Ixraren.Am.BiometricDescriptor source
    )
    {
        // A flag counts as set only when the wrapper has a value and that value is true, so an
        // unset value gives false.
        var blocked = source.Blocked.HasBoolValue_ && source.Blocked.BoolValue_;
        var antiPassback = source.AntiPassBack.HasBoolValue_ && source.AntiPassBack.BoolValue_;
        // The blob is copied now, so nothing is fetched later as with the Create* methods above;
        // an empty blob gives a resource over zero bytes.
        var blob = new BinaryResource(source.Blob.ToByteArray());

        // One empty array is passed for both level-array arguments, so the new identifier starts
        // with no levels in either list.
        var emptyBoundaries = new Level[] { };

        // A fresh dictionary is made on each call, so identifiers from different calls never share
        // additional parameters.
        var additionalProps = new Dictionary<string, object>();

        return source.Constraint switch
        {
            Ixraren.Am.BiometricConstraints.Fingerprint => 
                new Identifier<Finger>(
                    source.Id,
                    source.SerialId,
                    source.Name,
                    blocked,
                    antiPassback,
                    emptyBoundaries,
                    emptyBoundaries,
                    additionalProps,
                    new Finger(Id: source.DriverId, Index: source.Index, blob)
                ),
            Ixraren.Am.BiometricConstraints.Palm => 
                new Identifier<Palm>(
                    source.Id,
                    source.SerialId,
                    source.Name,
                    blocked,
                    antiPassback,
                    emptyBoundaries,
                    emptyBoundaries,
                    additionalProps,
                    new Palm(Id: source.DriverId, Index: source.Index, blob)
                ),
            Ixraren.Am.BiometricConstraints.Face => 
                new Identifier<Face>(
                    source.Id,
                    source.SerialId,
                    source.Name,
                    blocked,
                    antiPassback,
                    emptyBoundaries,
                    emptyBoundaries,
                    additionalProps,
                    new Face(Id: source.DriverId, blob)
                ),
            _ => null
        };
    }

    /// <summary>
    /// Index and the template bytes come from identifier.Id. ByteString.CopyFrom takes its own copy
    /// of the bytes. The AccessLevels, InheritedAccessLevels and ExtendedParams initialisers append
    /// every element of the given sequences.
    /// </summary>
    internal static Ixraren.Am.BiometricDescriptor CreateFingerprintBiometricDescriptor(
        this Identifier<Finger> identifier,
        string personId,
        IEnumerable<Ixraren.Am.AccessLevelDescriptor> lvlDesc,
        IEnumerable<Ixraren.Am.AccessLevelDescriptor> inheritedlvlDesc,
        IEnumerable<Ixraren.Am.PropertyValueDescriptor> properties
    )
        => new Ixraren.Am.BiometricDescriptor()
        {
            DriverId = identifier.Id.Id,
            Index = identifier.Id.Index,
            Constraint = Ixraren.Am.BiometricConstraints.Fingerprint,
            Blob = Google.Protobuf.ByteString.CopyFrom(identifier.Id.Resource.GetBinary()),
            Blocked = new Ixraren.Am.BoolValue { BoolValue_ = identifier.Blocked },
            AntiPassBack = new Ixraren.Am.BoolValue { BoolValue_ = identifier.AntiPassBack },
            PersonId = personId,
            AccessLevels = { lvlDesc },
            InheritedAccessLevels = { inheritedlvlDesc },
            ExtendedParams = { properties }
        };

    /// <summary>
    /// Reads the template as Base64 and decodes it back to bytes before copying; every other field
    /// is filled as in the fingerprint builder.
    /// </summary>
    internal static Ixraren.Am.BiometricDescriptor CreatePalmBiometricDescriptor(
        this Identifier<Palm> identifier,
        string personId,
        IEnumerable<Ixraren.Am.AccessLevelDescriptor> lvlDesc,
        IEnumerable<Ixraren.Am.AccessLevelDescriptor> inheritedlvlDesc,
        IEnumerable<Ixraren.Am.PropertyValueDescriptor> properties
    )
        => new Ixraren.Am.BiometricDescriptor()
        {
            DriverId = identifier.Id.Id,
            Index = identifier.Id.Index,
            Constraint = Ixraren.Am.BiometricConstraints.Palm,
            Blob = Google.Protobuf.ByteString.CopyFrom(Convert.FromBase64String(identifier.Id.Resource.GetBase64())),
            Blocked = new Ixraren.Am.BoolValue { BoolValue_ = identifier.Blocked },
            AntiPassBack = new Ixraren.Am.BoolValue { BoolValue_ = identifier.AntiPassBack },
            PersonId = personId,
            AccessLevels = { lvlDesc },
            InheritedAccessLevels = { inheritedlvlDesc },
            ExtendedParams = { properties }
        };

    /// <summary>
    /// Index is left at the message default because a Face has none. Otherwise this is built like
    /// the palm descriptor, including the Base64 round trip.
    /// </summary>
    internal static Ixraren.Am.BiometricDescriptor CreateFaceBiometricDescriptor(
        this Identifier<Face> identifier,
        string personId,
        IEnumerable<Ixraren.Am.AccessLevelDescriptor> lvlDesc,
        IEnumerable<Ixraren.Am.AccessLevelDescriptor> inheritedlvlDesc,
        IEnumerable<Ixraren.Am.PropertyValueDescriptor> properties
    )
        => new Ixraren.Am.BiometricDescriptor()
        {
            DriverId = identifier.Id.Id,
            Constraint = Ixraren.Am.BiometricConstraints.Face,
            Blob = Google.Protobuf.ByteString.CopyFrom(Convert.FromBase64String(identifier.Id.Resource.GetBase64())),
            Blocked = new Ixraren.Am.BoolValue { BoolValue_ = identifier.Blocked },
            AntiPassBack = new Ixraren.Am.BoolValue { BoolValue_ = identifier.AntiPassBack },
            PersonId = personId,
            AccessLevels = { lvlDesc },
            InheritedAccessLevels = { inheritedlvlDesc },
            ExtendedParams = { properties }
        };
}
