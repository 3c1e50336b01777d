/*
 * Wraps a typed credential value Id with card metadata: uid, serial number, name, blocked and
 * anti-passback flags, access levels and extra parameters. Equality against any IIdentifier
 * compares only the Id values.
 */
using System.Collections.Generic;

namespace dralaria.boilerplate.data.model
{
    public record struct Identifier<T>(
        string Uid,
        int SerialId,
        string Name,
        bool Blocked,
        bool AntiPassBack,
        IReadOnlyCollection<Level> AccessLevels,
        IReadOnlyCollection<Level> InheritAccessLevels,
        IReadOnlyDictionary<string, object> AdditionalParams,
        T Id) : IIdentifier, System.IEquatable<IIdentifier>
    {
        /// <summary>
        /// Unspecified members default to unblocked, no anti-passback, empty level arrays and a new
        /// empty dictionary for each instance.
        /// </summary>
        public Identifier(string uid, int serialId, string name, T id)
            : this(uid, serialId, name, false, false, System.Array.Empty<Level>(), System.Array.Empty<Level>(),
                new Dictionary<string, object>(), id) {}

        /// <summary>
        /// Uid and Name are empty strings and SerialId is zero.
        /// </summary>
        public Identifier(T id)
            : this("", 0, "", false, false, System.Array.Empty<Level>(), System.Array.Empty<Level>(),
                new Dictionary<string, object>(), id) {}

        public readonly bool Equals(IIdentifier other)
        {
            if (other == null)
            {
                return false;
            }

            // Any IIdentifier kind not listed maps to a fresh object, which equals no Id, so the
            // result is false.
            object otherId = other switch
            {
                Identifier<Wiegand> wiegand => wiegand.Id,
                Identifier<SmartCard> smartCard => smartCard.Id,
                Identifier<TouchMemory> touchMemory => touchMemory.Id,
                Identifier<Picture> picture => picture.Id,
                Identifier<Finger> finger => finger.Id,
                Identifier<Face> face => face.Id,
                Identifier<Pin> pin => pin.Id,
                Identifier<Unknown> unknown => unknown.Id,
                _ => new object()
            };
            // Uid, SerialId, Name, flags and levels play no part in this comparison.
            return otherId.Equals(Id);
        }

        public override string ToString()
        {
            // A null Id yields an empty string.
            return Id?.ToString() ?? "";
        }
    }
}
