/*
 * Defines a protobuf message with nine fields: a name, an optional NullableString description, two
 * enums, an optional Timestamp, three plain int32 counts and one int32 held as int? so that it can
 * be absent. Writing enters through WriteTo and reaches InternalWriteTo, which emits each present
 * field in ascending field number and then any preserved unknown fields. CalculateSize must
 * predict exactly the bytes InternalWriteTo emits. Parsing enters through Parser or
 * MergeFrom(CodedInputStream) and reaches InternalMergeFrom, which dispatches on each wire tag and
 * keeps unrecognized tags in _unknownFields so they survive a round trip. Clone, Equals,
 * GetHashCode and MergeFrom(other) share one presence rule: an empty string, zero, a null
 * reference or the listed default enum value counts as absent.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.common {

    /// <summary>
    /// Debuggers display an instance through ToString, which renders it as diagnostic JSON.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed class AcsAlcoGroupSaveData : pb::IMessage<AcsAlcoGroupSaveData>
        , pb::IBufferMessage
    {
        /// <summary>
        /// The shared parser's factory yields an empty instance, and parsed bytes are merged into
        /// it, so every parse starts from default field values.
        /// </summary>
        private static readonly pb::MessageParser<AcsAlcoGroupSaveData> _parser = new pb::MessageParser<AcsAlcoGroupSaveData>(() => new AcsAlcoGroupSaveData());
        /// <summary>
        /// Holds fields read from the wire whose tags this type does not handle. It stays null
        /// until one arrives, and its contents are written back after the known fields.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<AcsAlcoGroupSaveData> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Takes this message's descriptor from the MessageTypes list of the CommonReflection
            // descriptor by position, so reflection and JSON output for this type depend on that
            // index.
            get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[110]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AcsAlcoGroupSaveData() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AcsAlcoGroupSaveData(AcsAlcoGroupSaveData other) : this() {
            name_ = other.name_;
            // Nested messages are copied through their Clone methods instead of being shared, and
            // a null source stays null, so an absent field stays absent in the copy.
            description_ = other.description_ != null ? other.description_.Clone() : null;
            employeeAssignmentType_ = other.employeeAssignmentType_;
            assignmentFilter_ = other.assignmentFilter_;
            startAlcoTesting_ = other.startAlcoTesting_ != null ? other.startAlcoTesting_.Clone() : null;
            periodAlcoTesting_ = other.periodAlcoTesting_;
            minCheckPerDay_ = other.minCheckPerDay_;
            // Assigning through the property copies the nullable value as is, including null when
            // MaxCheckPerDay is absent.
            MaxCheckPerDay = other.MaxCheckPerDay;
            maxCheckPerPeriod_ = other.maxCheckPerPeriod_;
            // The copy gets its own unknown-field set, so later merges into either instance leave
            // the other unchanged.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AcsAlcoGroupSaveData Clone() {
            // Delegates to the copy constructor, so nested messages are cloned in the same way it
            // clones them.
            return new AcsAlcoGroupSaveData(this);
        }

        /// <summary>Field number for the "name" field.</summary>
        public const int NameFieldNumber = 1;
        /// <summary>
        /// Starts empty, never null, and the setter keeps it non-null, so the Length checks below
        /// need no null guard. An empty name counts as absent and is never written.
        /// </summary>
        private string name_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Name {
            get { return name_; }
            set {
                // Throws ArgumentNullException on null, so to clear the name, assign an empty
                // string.
                name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "description" field.</summary>
        public const int DescriptionFieldNumber = 2;
        /// <summary>
        /// Null means the description is absent. Only a non-null instance is written, hashed or
        /// merged.
        /// </summary>
        private global::dralaria.driver.beltano.grpc.common.NullableString description_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.NullableString Description {
            get { return description_; }
            set {
                description_ = value;
            }
        }

        /// <summary>Field number for the "employeeAssignmentType" field.</summary>
        public const int EmployeeAssignmentTypeFieldNumber = 3;
        /// <summary>
        /// While the field holds EmployeeAssignmentNone, nothing is written for field 3, it adds
        /// nothing to the hash, and MergeFrom does not copy it over an existing value.
        /// </summary>
        private global::dralaria.driver.beltano.grpc.common.EmployeeAssignmentType employeeAssignmentType_ = global::dralaria.driver.beltano.grpc.common.EmployeeAssignmentType.EmployeeAssignmentNone;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.EmployeeAssignmentType EmployeeAssignmentType {
            get { return employeeAssignmentType_; }
            set {
                employeeAssignmentType_ = value;
            }
        }

        /// <summary>Field number for the "assignmentFilter" field.</summary>
        public const int AssignmentFilterFieldNumber = 4;
        /// <summary>
        /// The code treats EmployeeAssignmentEq as the default, so a merge can never reset a filter
        /// back to EmployeeAssignmentEq. To do that, assign the property directly.
        /// </summary>
        private global::dralaria.driver.beltano.grpc.common.AssignmentFilter assignmentFilter_ = global::dralaria.driver.beltano.grpc.common.AssignmentFilter.EmployeeAssignmentEq;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.AssignmentFilter AssignmentFilter {
            get { return assignmentFilter_; }
            set {
                assignmentFilter_ = value;
            }
        }

        /// <summary>Field number for the "startAlcoTesting" field.</summary>
        public const int StartAlcoTestingFieldNumber = 5;
        /// <summary>
        /// Null means no start time is set. A non-null Timestamp is written as a nested message
        /// under tag 42, which is field 5 with wire type 2.
        /// </summary>
        private global::Google.Protobuf.WellKnownTypes.Timestamp startAlcoTesting_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.WellKnownTypes.Timestamp StartAlcoTesting {
            get { return startAlcoTesting_; }
            set {
                startAlcoTesting_ = value;
            }
        }

        /// <summary>Field number for the "periodAlcoTesting" field.</summary>
        public const int PeriodAlcoTestingFieldNumber = 6;
        /// <summary>
        /// Zero counts as absent for this field and for the other plain int fields, so a 0 is never
        /// sent and reads back as 0 either way.
        /// </summary>
        private int periodAlcoTesting_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int PeriodAlcoTesting {
            get { return periodAlcoTesting_; }
            set {
                periodAlcoTesting_ = value;
            }
        }

        /// <summary>Field number for the "minCheckPerDay" field.</summary>
        public const int MinCheckPerDayFieldNumber = 7;
        private int minCheckPerDay_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int MinCheckPerDay {
            get { return minCheckPerDay_; }
            set {
                minCheckPerDay_ = value;
            }
        }

        /// <summary>Field number for the "maxCheckPerDay" field.</summary>
        public const int MaxCheckPerDayFieldNumber = 8;
        /// <summary>
        /// Nullable so that an unset value (null) stays distinct from an explicit 0. Unlike the
        /// plain int fields, a present 0 is still written.
        /// </summary>
        private int? maxCheckPerDay_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int? MaxCheckPerDay {
            get { return maxCheckPerDay_; }
            set {
                maxCheckPerDay_ = value;
            }
        }

        /// <summary>Field number for the "maxCheckPerPeriod" field.</summary>
        public const int MaxCheckPerPeriodFieldNumber = 9;
        private int maxCheckPerPeriod_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int MaxCheckPerPeriod {
            get { return maxCheckPerPeriod_; }
            set {
                maxCheckPerPeriod_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            // A null argument or an object of another type becomes null through the as cast, and
            // the typed overload then reports not equal.
            return Equals(other as AcsAlcoGroupSaveData);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(AcsAlcoGroupSaveData other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Compares every field by value. A null Description equals only another null, and
            // MaxCheckPerDay null differs from 0 because a lifted int? comparison treats null and
            // 0 as unequal.
            if (Name != other.Name) return false;
            if (!object.Equals(Description, other.Description)) return false;
            if (EmployeeAssignmentType != other.EmployeeAssignmentType) return false;
            if (AssignmentFilter != other.AssignmentFilter) return false;
            if (!object.Equals(StartAlcoTesting, other.StartAlcoTesting)) return false;
            if (PeriodAlcoTesting != other.PeriodAlcoTesting) return false;
            if (MinCheckPerDay != other.MinCheckPerDay) return false;
            if (MaxCheckPerDay != other.MaxCheckPerDay) return false;
            if (MaxCheckPerPeriod != other.MaxCheckPerPeriod) return false;
            // Unknown fields take part too, so two messages parsed from bytes that differ only in
            // unrecognized fields are unequal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            // Starts at 1 and XORs in each field holding a non-default value, so default fields
            // leave the hash unchanged. For example, with only MinCheckPerDay = 5 set, the hash is
            // 1 ^ 5 = 4, since an int hashes to itself.
            int hash = 1;
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            if (description_ != null) hash ^= Description.GetHashCode();
            if (EmployeeAssignmentType != global::dralaria.driver.beltano.grpc.common.EmployeeAssignmentType.EmployeeAssignmentNone) hash ^= EmployeeAssignmentType.GetHashCode();
            if (AssignmentFilter != global::dralaria.driver.beltano.grpc.common.AssignmentFilter.EmployeeAssignmentEq) hash ^= AssignmentFilter.GetHashCode();
            if (startAlcoTesting_ != null) hash ^= StartAlcoTesting.GetHashCode();
            if (PeriodAlcoTesting != 0) hash ^= PeriodAlcoTesting.GetHashCode();
            if (MinCheckPerDay != 0) hash ^= MinCheckPerDay.GetHashCode();
            if (maxCheckPerDay_ != null) hash ^= MaxCheckPerDay.GetHashCode();
            if (MaxCheckPerPeriod != 0) hash ^= MaxCheckPerPeriod.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            // Produces JSON through JsonFormatter.ToDiagnosticString. This is also what the
            // debugger display shows.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            // Hands the stream to the buffer-based writer, which ends up in InternalWriteTo.
            output.WriteRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Each field is skipped at its default value, so a freshly constructed message writes
            // zero bytes.
            if (Name.Length != 0) {
                // A tag byte is (field number << 3) | wire type: 10 is field 1 as a
                // length-delimited string, 24 is field 3 as a varint, and 48 is field 6 as a
                // varint.
                output.WriteRawTag(10);
                output.WriteString(Name);
            }
            if (description_ != null) {
                output.WriteRawTag(18);
                output.WriteMessage(Description);
            }
            if (EmployeeAssignmentType != global::dralaria.driver.beltano.grpc.common.EmployeeAssignmentType.EmployeeAssignmentNone) {
                output.WriteRawTag(24);
                // The enum goes out as its int value in varint form.
                output.WriteEnum((int) EmployeeAssignmentType);
            }
            if (AssignmentFilter != global::dralaria.driver.beltano.grpc.common.AssignmentFilter.EmployeeAssignmentEq) {
                output.WriteRawTag(32);
                output.WriteEnum((int) AssignmentFilter);
            }
            if (startAlcoTesting_ != null) {
                output.WriteRawTag(42);
                output.WriteMessage(StartAlcoTesting);
            }
            if (PeriodAlcoTesting != 0) {
                output.WriteRawTag(48);
                output.WriteInt32(PeriodAlcoTesting);
            }
            if (MinCheckPerDay != 0) {
                output.WriteRawTag(56);
                output.WriteInt32(MinCheckPerDay);
            }
            if (maxCheckPerDay_ != null) {
                // The wrapper codec writes tag 66 and a nested Int32Value. A present 0 still
                // produces the bytes 66, 0 (the tag and an empty body), so null and 0 stay
                // distinct after a round trip.
                _single_maxCheckPerDay_codec.WriteTagAndValue(ref output, MaxCheckPerDay);
            }
            if (MaxCheckPerPeriod != 0) {
                output.WriteRawTag(72);
                output.WriteInt32(MaxCheckPerPeriod);
            }
            if (_unknownFields != null) {
                // Unknown fields are appended after all known fields, in the form in which they
                // were read.
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            // Must mirror InternalWriteTo branch for branch, because the length prefix of any
            // enclosing message is taken from this value. Each "1 +" is the single tag byte, which
            // is enough for field numbers up to 15. For example, Name "abc" adds 1 + (1 length
            // byte + 3) = 5.
            int size = 0;
            if (Name.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
            }
            if (description_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Description);
            }
            if (EmployeeAssignmentType != global::dralaria.driver.beltano.grpc.common.EmployeeAssignmentType.EmployeeAssignmentNone) {
                size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) EmployeeAssignmentType);
            }
            if (AssignmentFilter != global::dralaria.driver.beltano.grpc.common.AssignmentFilter.EmployeeAssignmentEq) {
                size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) AssignmentFilter);
            }
            if (startAlcoTesting_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(StartAlcoTesting);
            }
            if (PeriodAlcoTesting != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(PeriodAlcoTesting);
            }
            if (MinCheckPerDay != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(MinCheckPerDay);
            }
            if (maxCheckPerDay_ != null) {
                // CalculateSizeWithTag counts the tag itself, so no "1 +" is added here. A present
                // 0 costs 2 bytes.
                size += _single_maxCheckPerDay_codec.CalculateSizeWithTag(MaxCheckPerDay);
            }
            if (MaxCheckPerPeriod != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxCheckPerPeriod);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(AcsAlcoGroupSaveData other) {
            // Merging from null leaves this message unchanged.
            if (other == null) {
                return;
            }
            // Scalars copy only when the source holds a non-default value, so a merge never clears
            // a field. For example, MinCheckPerDay 3 here merged with 0 in other stays 3.
            if (other.Name.Length != 0) {
                Name = other.Name;
            }
            // A nested message present in other merges field by field into this one, and an empty
            // instance is created first if this side has none.
            if (other.description_ != null) {
                if (description_ == null) {
                    Description = new global::dralaria.driver.beltano.grpc.common.NullableString();
                }
                Description.MergeFrom(other.Description);
            }
            if (other.EmployeeAssignmentType != global::dralaria.driver.beltano.grpc.common.EmployeeAssignmentType.EmployeeAssignmentNone) {
                EmployeeAssignmentType = other.EmployeeAssignmentType;
            }
            if (other.AssignmentFilter != global::dralaria.driver.beltano.grpc.common.AssignmentFilter.EmployeeAssignmentEq) {
                AssignmentFilter = other.AssignmentFilter;
            }
            if (other.startAlcoTesting_ != null) {
                if (startAlcoTesting_ == null) {
                    StartAlcoTesting = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                }
                StartAlcoTesting.MergeFrom(other.StartAlcoTesting);
            }
            if (other.PeriodAlcoTesting != 0) {
                PeriodAlcoTesting = other.PeriodAlcoTesting;
            }
            if (other.MinCheckPerDay != 0) {
                MinCheckPerDay = other.MinCheckPerDay;
            }
            if (other.maxCheckPerDay_ != null) {
                // A present source value fills an absent one and replaces a present one unless it
                // is 0. For example, 5 merged with other's 0 keeps 5, while null merged with
                // other's 0 becomes 0.
                if (maxCheckPerDay_ == null || other.MaxCheckPerDay != 0) {
                    MaxCheckPerDay = other.MaxCheckPerDay;
                }
            }
            if (other.MaxCheckPerPeriod != 0) {
                MaxCheckPerPeriod = other.MaxCheckPerPeriod;
            }
            // Combines both unknown-field sets, so fields unknown to this type from both messages
            // are kept.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            // The stream is read through the buffer-based path, which calls InternalMergeFrom.
            input.ReadRawMessage(this);
        }

        #pragma warning disable 218
        /// <summary>
        /// Codec for field 8, whose tag 66 is (8 &lt;&lt; 3) | 2. It reads and writes the int? as
        /// an Int32Value wrapper message, mapping absence to null.
        /// </summary>
        private static readonly pb::FieldCodec<int?> _single_maxCheckPerDay_codec = pb::FieldCodec.ForStructWrapper<int>(66);
        #pragma warning restore 218

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // Reads tags until ReadTag returns 0 at the end of the input or the current message.
            // Each case matches the full tag, so a known field number arriving with a different
            // wire type falls to default and is kept as unknown.
            while ((tag = input.ReadTag()) != 0) {
                if ((tag & 7) == 4) {
                    // Abort on any end group tag.
                    return;
                }
                switch(tag) {
                    default:
                        // Stores the whole unrecognized field so that InternalWriteTo can emit it
                        // again.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // When a scalar tag repeats, each read overwrites the last, so the final
                        // occurrence wins.
                        Name = input.ReadString();
                        break;
                    }
                    case 18: {
                        // Repeated occurrences of a message field merge into the same instance
                        // rather than replacing it.
                        if (description_ == null) {
                            Description = new global::dralaria.driver.beltano.grpc.common.NullableString();
                        }
                        input.ReadMessage(Description);
                        break;
                    }
                    case 24: {
                        // The cast does not range-check, so a number outside the enum's named
                        // values is kept as that number.
                        EmployeeAssignmentType = (global::dralaria.driver.beltano.grpc.common.EmployeeAssignmentType) input.ReadEnum();
                        break;
                    }
                    case 32: {
                        AssignmentFilter = (global::dralaria.driver.beltano.grpc.common.AssignmentFilter) input.ReadEnum();
                        break;
                    }
                    case 42: {
                        if (startAlcoTesting_ == null) {
                            StartAlcoTesting = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                        }
                        input.ReadMessage(StartAlcoTesting);
                        break;
                    }
                    case 48: {
                        PeriodAlcoTesting = input.ReadInt32();
                        break;
                    }
                    case 56: {
                        MinCheckPerDay = input.ReadInt32();
                        break;
                    }
                    case 66: {
                        int? value = _single_maxCheckPerDay_codec.Read(ref input);
                        // Follows the same rule as MergeFrom: a 0 read here does not overwrite a
                        // value that an earlier tag 66 already set.
                        if (maxCheckPerDay_ == null || value != 0) {
                          MaxCheckPerDay = value;
                        }
                        break;
                    }
                    case 72: {
                        MaxCheckPerPeriod = input.ReadInt32();
                        break;
                    }
                }
            }
        }
    }

}

#endregion
