/*
 * Holds one employee record as a protobuf message: an id, position, group id, removed flag,
 * modification and creation timestamps, save data and group path. It converts the record to and
 * from the protobuf wire format, and it can also clone, merge, compare and hash it. WriteTo and
 * MergeFrom(CodedInputStream) hand control to the library, which calls back into InternalWriteTo
 * and InternalMergeFrom. CalculateSize must count exactly the bytes that InternalWriteTo emits,
 * because the library sizes buffers and length prefixes from it. Fields with unrecognized tags are
 * kept in _unknownFields, so they survive a read and a later write.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Diagnostics;

namespace dralaria.driver.beltano.grpc.common
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class AcsEmployeeFull :
        IMessage<AcsEmployeeFull>,
        IMessage,
        IEquatable<AcsEmployeeFull>,
        IDeepCloneable<AcsEmployeeFull>,
        IBufferMessage
    {
        /// <summary>
        /// The factory gives the parser an empty instance, which InternalMergeFrom then fills from
        /// input.
        /// </summary>
        private static readonly MessageParser<AcsEmployeeFull> _parser = new(() => new AcsEmployeeFull());

        /// <summary>
        /// Holds any fields read with tags this class does not handle. It stays null until such a
        /// field appears, and it is written back after the known fields.
        /// </summary>
        private UnknownFieldSet _unknownFields;
        /// <summary>
        /// For every message-typed field below, null means the field is absent, and it is then
        /// skipped by equality, hashing, sizing and writing.
        /// </summary>
        private Uuid id_;
        private LEmployeePositionInfo position_;
        private Uuid employeeGroupId_;
        /// <summary>
        /// The plain bool has no absent state, so false is treated as the default and is never
        /// written.
        /// </summary>
        private bool isRemoved_;
        private Timestamp modificationDateTime_;
        private Timestamp creationDateTime_;
        private AcsEmployeeFullBase saveData_;
        private NullableString employeeGroupPath_;

        public static MessageParser<AcsEmployeeFull> Parser => _parser;
        /// <summary>
        /// The descriptor is looked up by position in the message types of CommonReflection's file
        /// descriptor.
        /// </summary>
        public static MessageDescriptor Descriptor => CommonReflection.Descriptor.MessageTypes[120];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public AcsEmployeeFull()
        {
        }

        /// <summary>
        /// Calls Clone on each non-null nested message instead of sharing the reference. Later
        /// changes to the copy's sub-messages therefore do not reach the original.
        /// </summary>
        public AcsEmployeeFull(
            AcsEmployeeFull other)
            : this()
        {
            id_ = other.id_ != null ? other.id_.Clone() : null;
            position_ = other.position_ != null ? other.position_.Clone() : null;
            employeeGroupId_ = other.employeeGroupId_ != null ? other.employeeGroupId_.Clone() : null;
            isRemoved_ = other.isRemoved_;
            modificationDateTime_ = other.modificationDateTime_ != null ? other.modificationDateTime_.Clone() : null;
            creationDateTime_ = other.creationDateTime_ != null ? other.creationDateTime_.Clone() : null;
            saveData_ = other.saveData_ != null ? other.saveData_.Clone() : null;
            employeeGroupPath_ = other.employeeGroupPath_ != null ? other.employeeGroupPath_.Clone() : null;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public AcsEmployeeFull Clone() => new(this);

        public const int IdFieldNumber = 1;

        /// <summary>
        /// The setters store the given reference directly, including null, which clears the field.
        /// </summary>
        public Uuid Id
        {
            get => id_;
            set => id_ = value;
        }

        public const int PositionFieldNumber = 2;

        public LEmployeePositionInfo Position
        {
            get => position_;
            set => position_ = value;
        }


        public const int EmployeeGroupIdFieldNumber = 3;

        public Uuid EmployeeGroupId
        {
            get => employeeGroupId_;
            set => employeeGroupId_ = value;
        }


        public const int IsRemovedFieldNumber = 4;

        public bool IsRemoved
        {
            get => isRemoved_;
            set => isRemoved_ = value;
        }


        public const int ModificationDateTimeFieldNumber = 5;

        public Timestamp ModificationDateTime
        {
            get => modificationDateTime_;
            set => modificationDateTime_ = value;
        }


        public const int CreationDateTimeFieldNumber = 6;

        public Timestamp CreationDateTime
        {
            get => creationDateTime_;
            set => creationDateTime_ = value;
        }


        public const int SaveDataFieldNumber = 7;

        public AcsEmployeeFullBase SaveData
        {
            get => saveData_;
            set => saveData_ = value;
        }

        public const int EmployeeGroupPathFieldNumber = 8;

        public NullableString EmployeeGroupPath
        {
            get => employeeGroupPath_;
            set => employeeGroupPath_ = value;
        }

        public override bool Equals(object other) => Equals(other as AcsEmployeeFull);

        /// <summary>
        /// Compares field by field and returns at the first difference. The static Equals(object,
        /// object) calls treat two nulls as equal and one null as unequal. The unknown fields are
        /// also compared, so two records that differ only in unrecognized data are not equal.
        /// </summary>
        public bool Equals(AcsEmployeeFull other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (!Equals(Id, other.Id))
            {
                return false;
            }

            if (!Equals(Position, other.Position))
            {
                return false;
            }

            if (!Equals(EmployeeGroupId, other.EmployeeGroupId))
            {
                return false;
            }

            if (IsRemoved != other.IsRemoved)
            {
                return false;
            }

            if (!Equals(ModificationDateTime, other.ModificationDateTime))
            {
                return false;
            }

            if (!Equals(CreationDateTime, other.CreationDateTime))
            {
                return false;
            }

            if (!Equals(SaveData, other.SaveData))
            {
                return false;
            }

            if (!Equals(EmployeeGroupPath, other.EmployeeGroupPath))
            {
                return false;
            }

            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Starts at 1 and XORs in the hash of each field that is set. IsRemoved contributes only
        /// when true, which matches its omission from the wire when false. Unset fields add
        /// nothing, so equal records give equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = 1;

            if (id_ != null)
            {
                hash ^= Id.GetHashCode();
            }

            if (position_ != null)
            {
                hash ^= Position.GetHashCode();
            }

            if (employeeGroupId_ != null)
            {
                hash ^= EmployeeGroupId.GetHashCode();
            }

            if (IsRemoved)
            {
                hash ^= IsRemoved.GetHashCode();
            }

            if (modificationDateTime_ != null)
            {
                hash ^= ModificationDateTime.GetHashCode();
            }

            if (creationDateTime_ != null)
            {
                hash ^= CreationDateTime.GetHashCode();
            }

            if (saveData_ != null)
            {
                hash ^= SaveData.GetHashCode();
            }

            if (employeeGroupPath_ != null)
            {
                hash ^= EmployeeGroupPath.GetHashCode();
            }

            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }

            return hash;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

        /// <summary>
        /// Each raw tag is (field number &lt;&lt; 3) | wire type. Messages use wire type 2, so
        /// field 1 gives 10 and field 8 gives 66. The bool uses varint type 0, so field 4 gives 32.
        /// Fields go out in ascending number order, followed by any unknown fields.
        /// </summary>
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (id_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(Id);
            }

            if (position_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(Position);
            }

            if (employeeGroupId_ != null)
            {
                output.WriteRawTag(26);
                output.WriteMessage(EmployeeGroupId);
            }

            if (IsRemoved)
            {
                output.WriteRawTag(32);
                output.WriteBool(IsRemoved);
            }

            if (modificationDateTime_ != null)
            {
                output.WriteRawTag(42);
                output.WriteMessage(ModificationDateTime);
            }

            if (creationDateTime_ != null)
            {
                output.WriteRawTag(50);
                output.WriteMessage(CreationDateTime);
            }

            if (saveData_ != null)
            {
                output.WriteRawTag(58);
                output.WriteMessage(SaveData);
            }

            if (employeeGroupPath_ != null)
            {
                output.WriteRawTag(66);
                output.WriteMessage(EmployeeGroupPath);
            }

            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        /// <summary>
        /// Each set message field costs one tag byte plus ComputeMessageSize, which covers the
        /// length prefix and the body. All eight field numbers are below 16, so their tags fit in a
        /// single byte.
        /// </summary>
        public int CalculateSize()
        {
            var size = 0;

            if (id_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(Id);
            }

            if (position_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(Position);
            }

            if (employeeGroupId_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(EmployeeGroupId);
            }

            if (IsRemoved)
            {
                // One tag byte plus one varint byte for the true value.
                size += 2;
            }

            if (modificationDateTime_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(ModificationDateTime);
            }

            if (creationDateTime_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(CreationDateTime);
            }

            if (saveData_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(SaveData);
            }

            if (employeeGroupPath_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(EmployeeGroupPath);
            }

            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }

            return size;
        }

        /// <summary>
        /// Nested messages are merged into the existing ones instead of replacing them. A null
        /// target is created first, then MergeFrom copies the set parts across. For example, if
        /// this record has a Position and other has one too, the two are combined, and fields unset
        /// in other's Position keep their current values. A null argument leaves the record
        /// unchanged.
        /// </summary>
        public void MergeFrom(
            AcsEmployeeFull other)
        {
            if (other == null)
            {
                return;
            }

            if (other.id_ != null)
            {
                Id ??= new Uuid();
                Id.MergeFrom(other.Id);
            }

            if (other.position_ != null)
            {
                Position ??= new LEmployeePositionInfo();
                Position.MergeFrom(other.Position);
            }

            if (other.employeeGroupId_ != null)
            {
                EmployeeGroupId ??= new Uuid();
                EmployeeGroupId.MergeFrom(other.EmployeeGroupId);
            }

            // Only a true value is copied. Merging a record whose IsRemoved is false never clears
            // a true already here.
            if (other.IsRemoved)
            {
                IsRemoved = other.IsRemoved;
            }

            if (other.modificationDateTime_ != null)
            {
                ModificationDateTime ??= new Timestamp();
                ModificationDateTime.MergeFrom(other.ModificationDateTime);
            }

            if (other.creationDateTime_ != null)
            {
                CreationDateTime ??= new Timestamp();
                CreationDateTime.MergeFrom(other.CreationDateTime);
            }

            if (other.saveData_ != null)
            {
                SaveData ??= new AcsEmployeeFullBase();
                SaveData.MergeFrom(other.SaveData);
            }

            if (other.employeeGroupPath_ != null)
            {
                EmployeeGroupPath ??= new NullableString();
                EmployeeGroupPath.MergeFrom(other.EmployeeGroupPath);
            }

            // Appends other's unknown fields to this record's own set, creating it if needed.
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(
            CodedInputStream input) => input.ReadRawMessage(this);

        /// <summary>
        /// Reads tags until ReadTag returns 0, which marks the end of the input or of the enclosing
        /// length-delimited message.
        /// </summary>
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                // Wire type 4 ends a group. Returning here hands control back to the caller that
                // opened the group.
                if ((tag & 7) == 4)
                {
                    // Abort on any end group tag.
                    return;
                }

                switch (tag)
                {
                    // Unrecognized tags, and known field numbers arriving with an unexpected wire
                    // type, are kept as unknown fields rather than dropped.
                    default:
                        _unknownFields =
                            UnknownFieldSet.MergeFieldFrom(
                                _unknownFields,
                                ref input);

                        continue;
                    case 10:
                        // If the same field appears more than once, the instance already created
                        // is reused, so later occurrences merge into the earlier one instead of
                        // replacing it.
                        Id ??= new Uuid();
                        input.ReadMessage(Id);

                        continue;
                    case 18:
                        Position ??= new LEmployeePositionInfo();
                        input.ReadMessage(Position);

                        continue;
                    case 26:
                        EmployeeGroupId ??= new Uuid();
                        input.ReadMessage(EmployeeGroupId);

                        continue;
                    case 32:
                        // A repeated bool tag simply overwrites the value, so the last occurrence
                        // wins.
                        IsRemoved = input.ReadBool();

                        continue;
                    case 42:
                        ModificationDateTime ??= new Timestamp();
                        input.ReadMessage(ModificationDateTime);

                        continue;
                    case 50:
                        CreationDateTime ??= new Timestamp();
                        input.ReadMessage(CreationDateTime);

                        continue;
                    case 58:
                        SaveData ??= new AcsEmployeeFullBase();
                        input.ReadMessage(SaveData);

                        continue;
                    case 66:
                        EmployeeGroupPath ??= new NullableString();
                        input.ReadMessage(EmployeeGroupPath);

                        continue;
                }
            }
        }
    }
}
