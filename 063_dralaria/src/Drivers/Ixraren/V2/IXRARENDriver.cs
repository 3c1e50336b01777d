/*
 * Defines two Protocol Buffers request messages, each holding one repeated field of nested
 * entries. In one, every entry pairs a string identifier with a list of property entries. In the
 * other, every entry pairs an identifier with a list of destruction arguments. Each class keeps an
 * UnknownFieldSet so that fields it does not recognize survive a parse-and-write round trip.
 * Writing enters through WriteTo and parsing through Parser or MergeFrom(CodedInputStream); both
 * hand off to the buffer-based InternalWriteTo and InternalMergeFrom, which hold the actual wire
 * layout.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Drivers.Ixraren.V2
{
    /// <summary>
    /// Top-level message whose only known field is a list of ChangeUnit entries under field number
    /// 1. In the debugger it shows through ToString, which gives its JSON diagnostic form without
    /// surrounding quotes.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class ChangeUnitsRequest : IMessage<ChangeUnitsRequest>, IMessage, IEquatable<ChangeUnitsRequest>, IDeepCloneable<ChangeUnitsRequest>, IBufferMessage
    {
        public const int ChangedFieldNumber = 1;

        private static readonly MessageParser<ChangeUnitsRequest> _parser = new MessageParser<ChangeUnitsRequest>(() => new ChangeUnitsRequest());
        /// <summary>
        /// Tag 10 is field 1 with wire type 2 (length-delimited): (1 &lt;&lt; 3) | 2 = 10. The
        /// codec frames each ChangeUnit with this tag on write, so it has to match the case label
        /// in InternalMergeFrom.
        /// </summary>
        private static readonly FieldCodec<Types.ChangeUnit> _repeated_changed_codec = FieldCodec.ForMessage(10u, Types.ChangeUnit.Parser);

        /// <summary>
        /// Stays null until an unrecognized field is parsed or merged in. Every use either
        /// null-checks it or goes through the null-tolerant UnknownFieldSet helpers, so a message
        /// without unknown data carries no extra allocation.
        /// </summary>
        private UnknownFieldSet? _unknownFields;
        /// <summary>
        /// Readonly and exposed only through Changed, so callers edit the list in place and cannot
        /// replace it. The copy constructor is the one place it is reassigned.
        /// </summary>
        private readonly RepeatedField<Types.ChangeUnit> changed_ = new RepeatedField<Types.ChangeUnit>();

        public static MessageParser<ChangeUnitsRequest> Parser => _parser;

        /// <summary>
        /// Resolved by index into the generated file descriptor; ChangeUnit derives its own
        /// descriptor from this one.
        /// </summary>
        public static MessageDescriptor Descriptor => IXRARENDriverReflection.Descriptor.MessageTypes[45];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public ChangeUnitsRequest()
        {
        }

        /// <summary>
        /// Deep copy: RepeatedField.Clone clones each message element, so editing an entry in the
        /// clone leaves the source untouched. The this() call runs the field initializers first,
        /// and the empty list they create is then replaced.
        /// </summary>
        public ChangeUnitsRequest(ChangeUnitsRequest other) : this()
        {
            changed_ = other.changed_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public ChangeUnitsRequest Clone()
        {
            return new ChangeUnitsRequest(this);
        }

        public RepeatedField<Types.ChangeUnit> Changed => changed_;

        public override bool Equals(object? other)
        {
            return Equals(other as ChangeUnitsRequest);
        }

        public bool Equals(ChangeUnitsRequest? other)
        {
            if (other is null)
                return false;
            if (ReferenceEquals(other, this))
                return true;
            // RepeatedField equality compares count and then elements pairwise in order, so the
            // same entries in a different order make the messages unequal.
            if (!changed_.Equals(other.changed_))
                return false;
            // object.Equals treats two null sets as equal, so two messages with no unknown fields
            // compare equal here.
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            // The hash starts at 1 and XORs in each part. Unknown fields contribute only when
            // present, in line with Equals treating two absent sets as equal.
            int hash = 1;
            hash ^= changed_.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(CodedOutputStream output)
        {
            // WriteRawMessage calls back into InternalWriteTo below, so the byte layout is defined
            // in one place.
            output.WriteRawMessage(this);
        }

        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            // Each entry is written as tag 10, a length, then its bytes, and an empty list writes
            // nothing. Unknown fields are written after the known ones.
            changed_.WriteTo(ref output, _repeated_changed_codec);
            _unknownFields?.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            // Has to agree byte-for-byte with InternalWriteTo, because the sizes computed here
            // become the length prefixes when this message is nested in another.
            int size = changed_.CalculateSize(_repeated_changed_codec);
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(ChangeUnitsRequest other)
        {
            // Merging from null is a no-op rather than an error.
            if (other == null)
                return;

            // Appends the other message's entries after the existing ones. The cast selects the
            // sequence overload of Add instead of the single-item one.
            changed_.Add((IEnumerable<Types.ChangeUnit>)other.changed_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of this message's bytes, which ends the loop. Fields
            // may arrive in any order and may repeat.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        // Each occurrence of tag 10 appends one ChangeUnit, so input with two such
                        // fields yields two entries.
                        changed_.AddEntriesFrom(ref input, _repeated_changed_codec);
                        break;
                    default:
                        // Any other tag is stored as raw data and written back unchanged by
                        // InternalWriteTo. This includes field 1 with an unexpected wire type,
                        // such as tag 8.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }

        public static class Types
        {
            /// <summary>
            /// One change entry: a string identifier in field 1 and repeated property entries in
            /// field 2.
            /// </summary>
            [DebuggerDisplay("{ToString(),nq}")]
            public sealed class ChangeUnit : IMessage<ChangeUnit>, IMessage, IEquatable<ChangeUnit>, IDeepCloneable<ChangeUnit>, IBufferMessage
            {
                public const int UidFieldNumber = 1;
                public const int PropertiesFieldNumber = 2;

                private static readonly MessageParser<ChangeUnit> _parser = new MessageParser<ChangeUnit>(() => new ChangeUnit());
                /// <summary>
                /// Tag 18 = (2 &lt;&lt; 3) | 2, meaning field 2 with the length-delimited wire
                /// type.
                /// </summary>
                private static readonly FieldCodec<PropertyDescriptor> _repeated_properties_codec = FieldCodec.ForMessage(18u, PropertyDescriptor.Parser);

                private UnknownFieldSet? _unknownFields;
                /// <summary>
                /// The proto3 default for a string is empty. Writing, sizing, hashing and merging
                /// all treat empty as not set.
                /// </summary>
                private string uid_ = "";
                private readonly RepeatedField<PropertyDescriptor> properties_ = new RepeatedField<PropertyDescriptor>();

                public static MessageParser<ChangeUnit> Parser => _parser;

                public static MessageDescriptor Descriptor => ChangeUnitsRequest.Descriptor.NestedTypes[0];

                MessageDescriptor IMessage.Descriptor => Descriptor;

                public ChangeUnit()
                {
                }

                public ChangeUnit(ChangeUnit other) : this()
                {
                    // Strings are immutable, so sharing the reference is enough; only the property
                    // list is cloned.
                    uid_ = other.uid_;
                    properties_ = other.properties_.Clone();
                    _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
                }

                public ChangeUnit Clone()
                {
                    return new ChangeUnit(this);
                }

                public string Uid
                {
                    get => uid_;
                    // Assigning null throws; clear the identifier by assigning "" instead.
                    set => uid_ = ProtoPreconditions.CheckNotNull(value, "value");
                }

                public RepeatedField<PropertyDescriptor> Properties => properties_;

                public override bool Equals(object? other)
                {
                    return Equals(other as ChangeUnit);
                }

                public bool Equals(ChangeUnit? other)
                {
                    if (other is null)
                        return false;
                    if (ReferenceEquals(other, this))
                        return true;
                    // Uses the string equality operator, an ordinal comparison, so identifiers
                    // differing only in case are unequal.
                    if (Uid != other.Uid)
                        return false;
                    if (!properties_.Equals(other.properties_))
                        return false;
                    return Equals(_unknownFields, other._unknownFields);
                }

                public override int GetHashCode()
                {
                    int hash = 1;
                    // An empty Uid is left out of the hash, the same rule serialization follows.
                    if (Uid.Length != 0)
                        hash ^= Uid.GetHashCode();
                    hash ^= properties_.GetHashCode();
                    if (_unknownFields != null)
                        hash ^= _unknownFields.GetHashCode();
                    return hash;
                }

                public override string ToString()
                {
                    return JsonFormatter.ToDiagnosticString(this);
                }

                public void WriteTo(CodedOutputStream output)
                {
                    output.WriteRawMessage(this);
                }

                void IBufferMessage.InternalWriteTo(ref WriteContext output)
                {
                    // An empty Uid writes nothing. Parsing then leaves the default "", so the
                    // value still round-trips.
                    if (Uid.Length != 0)
                    {
                        output.WriteRawTag(10);
                        output.WriteString(Uid);
                    }
                    // Properties follow the identifier, keeping fields in field-number order;
                    // unknown fields come last.
                    properties_.WriteTo(ref output, _repeated_properties_codec);
                    _unknownFields?.WriteTo(ref output);
                }

                public int CalculateSize()
                {
                    int size = 0;
                    if (Uid.Length != 0)
                        size += 1 + CodedOutputStream.ComputeStringSize(Uid);
                    size += properties_.CalculateSize(_repeated_properties_codec);
                    if (_unknownFields != null)
                        size += _unknownFields.CalculateSize();
                    return size;
                }

                public void MergeFrom(ChangeUnit other)
                {
                    if (other == null)
                        return;

                    // An empty incoming Uid cannot overwrite one already set, while a non-empty
                    // one always replaces it. Properties are appended, not replaced.
                    if (other.Uid.Length != 0)
                        Uid = other.Uid;
                    properties_.Add((IEnumerable<PropertyDescriptor>)other.properties_);
                    _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
                }

                public void MergeFrom(CodedInputStream input)
                {
                    input.ReadRawMessage(this);
                }

                void IBufferMessage.InternalMergeFrom(ref ParseContext input)
                {
                    uint tag;
                    while ((tag = input.ReadTag()) != 0)
                    {
                        switch (tag)
                        {
                            case 10:
                                // If field 1 appears more than once, the later value wins.
                                Uid = input.ReadString();
                                break;
                            case 18:
                                // Each tag 18 appends one property entry to the list.
                                properties_.AddEntriesFrom(ref input, _repeated_properties_codec);
                                break;
                            default:
                                // Unrecognized tags in an entry are kept on that entry, not on the
                                // enclosing request.
                                _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                                break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Top-level message shaped like ChangeUnitsRequest, holding a list of RemoveUnit entries under
    /// field number 1.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class RemoveUnitsRequest : IMessage<RemoveUnitsRequest>, IMessage, IEquatable<RemoveUnitsRequest>, IDeepCloneable<RemoveUnitsRequest>, IBufferMessage
    {
        public const int RemovedFieldNumber = 1;

        private static readonly MessageParser<RemoveUnitsRequest> _parser = new MessageParser<RemoveUnitsRequest>(() => new RemoveUnitsRequest());
        /// <summary>
        /// Same tag as the change request: field 1, length-delimited, (1 &lt;&lt; 3) | 2 = 10.
        /// </summary>
        private static readonly FieldCodec<Types.RemoveUnit> _repeated_removed_codec = FieldCodec.ForMessage(10u, Types.RemoveUnit.Parser);

        private UnknownFieldSet? _unknownFields;
        private readonly RepeatedField<Types.RemoveUnit> removed_ = new RepeatedField<Types.RemoveUnit>();

        public static MessageParser<RemoveUnitsRequest> Parser => _parser;

        /// <summary>
        /// Resolved by index into the same generated file descriptor that ChangeUnitsRequest uses.
        /// </summary>
        public static MessageDescriptor Descriptor => IXRARENDriverReflection.Descriptor.MessageTypes[46];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public RemoveUnitsRequest()
        {
        }

        public RemoveUnitsRequest(RemoveUnitsRequest other) : this()
        {
            // Deep copy: each RemoveUnit in the list is cloned, and the unknown fields are copied.
            removed_ = other.removed_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public RemoveUnitsRequest Clone()
        {
            return new RemoveUnitsRequest(this);
        }

        public RepeatedField<Types.RemoveUnit> Removed => removed_;

        public override bool Equals(object? other)
        {
            return Equals(other as RemoveUnitsRequest);
        }

        public bool Equals(RemoveUnitsRequest? other)
        {
            if (other is null)
                return false;
            if (ReferenceEquals(other, this))
                return true;
            // Order-sensitive comparison, so the same entries in a different order are unequal.
            if (!removed_.Equals(other.removed_))
                return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            int hash = 1;
            hash ^= removed_.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            // One tag-10 length-delimited record per entry, then any preserved unknown fields.
            removed_.WriteTo(ref output, _repeated_removed_codec);
            _unknownFields?.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            int size = removed_.CalculateSize(_repeated_removed_codec);
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(RemoveUnitsRequest other)
        {
            if (other == null)
                return;

            // Appends entries; an empty Removed list on the other message changes nothing.
            removed_.Add((IEnumerable<Types.RemoveUnit>)other.removed_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        // Each occurrence of tag 10 adds one RemoveUnit entry.
                        removed_.AddEntriesFrom(ref input, _repeated_removed_codec);
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }

        public static class Types
        {
            /// <summary>
            /// One removal entry: a string identifier in field 1 and repeated destruction arguments
            /// in field 2, using the same element type as ChangeUnit's properties.
            /// </summary>
            [DebuggerDisplay("{ToString(),nq}")]
            public sealed class RemoveUnit : IMessage<RemoveUnit>, IMessage, IEquatable<RemoveUnit>, IDeepCloneable<RemoveUnit>, IBufferMessage
            {
                public const int UidFieldNumber = 1;
                public const int DestructionArgsFieldNumber = 2;

                private static readonly MessageParser<RemoveUnit> _parser = new MessageParser<RemoveUnit>(() => new RemoveUnit());
                /// <summary>
                /// Tag 18 = (2 &lt;&lt; 3) | 2, field 2 length-delimited, the same tag that
                /// AddEntriesFrom matches below.
                /// </summary>
                private static readonly FieldCodec<PropertyDescriptor> _repeated_destructionArgs_codec = FieldCodec.ForMessage(18u, PropertyDescriptor.Parser);

                private UnknownFieldSet? _unknownFields;
                private string uid_ = "";
                private readonly RepeatedField<PropertyDescriptor> destructionArgs_ = new RepeatedField<PropertyDescriptor>();

                public static MessageParser<RemoveUnit> Parser => _parser;

                public static MessageDescriptor Descriptor => RemoveUnitsRequest.Descriptor.NestedTypes[0];

                MessageDescriptor IMessage.Descriptor => Descriptor;

                public RemoveUnit()
                {
                }

                public RemoveUnit(RemoveUnit other) : this()
                {
                    uid_ = other.uid_;
                    // Only the list needs a deep clone; the identifier string is immutable.
                    destructionArgs_ = other.destructionArgs_.Clone();
                    _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
                }

                public RemoveUnit Clone()
                {
                    return new RemoveUnit(this);
                }

                public string Uid
                {
                    get => uid_;
                    // Same rule as ChangeUnit.Uid: null throws, and "" means not set.
                    set => uid_ = ProtoPreconditions.CheckNotNull(value, "value");
                }

                public RepeatedField<PropertyDescriptor> DestructionArgs => destructionArgs_;

                public override bool Equals(object? other)
                {
                    return Equals(other as RemoveUnit);
                }

                public bool Equals(RemoveUnit? other)
                {
                    if (other is null)
                        return false;
                    if (ReferenceEquals(other, this))
                        return true;
                    if (Uid != other.Uid)
                        return false;
                    if (!destructionArgs_.Equals(other.destructionArgs_))
                        return false;
                    return Equals(_unknownFields, other._unknownFields);
                }

                public override int GetHashCode()
                {
                    int hash = 1;
                    if (Uid.Length != 0)
                        hash ^= Uid.GetHashCode();
                    hash ^= destructionArgs_.GetHashCode();
                    if (_unknownFields != null)
                        hash ^= _unknownFields.GetHashCode();
                    return hash;
                }

                public override string ToString()
                {
                    return JsonFormatter.ToDiagnosticString(this);
                }

                public void WriteTo(CodedOutputStream output)
                {
                    output.WriteRawMessage(this);
                }

                void IBufferMessage.InternalWriteTo(ref WriteContext output)
                {
                    if (Uid.Length != 0)
                    {
                        output.WriteRawTag(10);
                        output.WriteString(Uid);
                    }
                    // The arguments keep their list order on the wire, and parsing restores that
                    // order.
                    destructionArgs_.WriteTo(ref output, _repeated_destructionArgs_codec);
                    _unknownFields?.WriteTo(ref output);
                }

                public int CalculateSize()
                {
                    int size = 0;
                    // Sized the same way as in ChangeUnit: tag byte plus length-prefixed UTF-8,
                    // and nothing at all when the Uid is empty.
                    if (Uid.Length != 0)
                        size += 1 + CodedOutputStream.ComputeStringSize(Uid);
                    size += destructionArgs_.CalculateSize(_repeated_destructionArgs_codec);
                    if (_unknownFields != null)
                        size += _unknownFields.CalculateSize();
                    return size;
                }

                public void MergeFrom(RemoveUnit other)
                {
                    if (other == null)
                        return;

                    // A non-empty identifier replaces the current one; destruction arguments
                    // accumulate.
                    if (other.Uid.Length != 0)
                        Uid = other.Uid;
                    destructionArgs_.Add((IEnumerable<PropertyDescriptor>)other.destructionArgs_);
                    _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
                }

                public void MergeFrom(CodedInputStream input)
                {
                    input.ReadRawMessage(this);
                }

                void IBufferMessage.InternalMergeFrom(ref ParseContext input)
                {
                    uint tag;
                    while ((tag = input.ReadTag()) != 0)
                    {
                        switch (tag)
                        {
                            case 10:
                                // A repeated field 1 overwrites the earlier value.
                                Uid = input.ReadString();
                                break;
                            case 18:
                                // Each tag 18 appends one destruction argument.
                                destructionArgs_.AddEntriesFrom(ref input, _repeated_destructionArgs_codec);
                                break;
                            default:
                                _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                                break;
                        }
                    }
                }
            }
        }
    }
}
