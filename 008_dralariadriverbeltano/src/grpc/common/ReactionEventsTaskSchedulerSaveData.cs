/*
 * Wraps one optional NullableUuid, CronTaskSchedulerId, in a protobuf message. Parser or
 * MergeFrom(CodedInputStream) feed InternalMergeFrom, and WriteTo feeds InternalWriteTo, whose
 * byte count CalculateSize must match. A null id means the field is absent; then only kept unknown
 * fields, if any, are written. Unrecognised tags are stored in _unknownFields, re-emitted on
 * write, and included in equality and hashing.
 */
using System;
using System.Diagnostics;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace dralaria.driver.beltano.grpc.common;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class ReactionEventsTaskSchedulerSaveData : pb::IMessage<ReactionEventsTaskSchedulerSaveData>
    , pb::IMessage
    , IEquatable<ReactionEventsTaskSchedulerSaveData>
    , pb::IDeepCloneable<ReactionEventsTaskSchedulerSaveData>
    , pb::IBufferMessage
{
    /// <summary>
    /// One shared parser; its factory creates the empty instance that each parse fills.
    /// </summary>
    private static readonly pb::MessageParser<ReactionEventsTaskSchedulerSaveData> _parser =
        new pb::MessageParser<ReactionEventsTaskSchedulerSaveData>(() => new ReactionEventsTaskSchedulerSaveData());

    /// <summary>
    /// Null until unknown data is read or merged; every use checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <inheritdoc />
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ReactionEventsTaskSchedulerSaveData> Parser
    {
        get { return _parser; }
    }

    /// <inheritdoc />
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor
    {
        // Looked up by position in the message list of the shared reflection descriptor.
        get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[156]; }
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReactionEventsTaskSchedulerSaveData()
    {
    }

    /// <summary>
    /// Deep-clones the id so the copy and the source can change independently; a null id stays
    /// null.
    /// </summary>
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReactionEventsTaskSchedulerSaveData(ReactionEventsTaskSchedulerSaveData other) : this()
    {
        cronTaskSchedulerId_ = other.cronTaskSchedulerId_ != null
            ? other.cronTaskSchedulerId_.Clone()
            : null;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReactionEventsTaskSchedulerSaveData Clone()
    {
        return new ReactionEventsTaskSchedulerSaveData(this);
    }

    /// <summary>Field number for the "CronTaskSchedulerId" field.</summary>
    public const int CronTaskSchedulerIdFieldNumber = 1;

    /// <summary>
    /// Null is the unset state; setting the property to null clears the field.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.NullableUuid cronTaskSchedulerId_;

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public NullableUuid CronTaskSchedulerId
    {
        get { return cronTaskSchedulerId_; }
        set { cronTaskSchedulerId_ = value; }
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as ReactionEventsTaskSchedulerSaveData);
    }

    /// <summary>
    /// Uses object.Equals for the id, so two null ids match and a null never equals a set one;
    /// unknown fields must match too.
    /// </summary>
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ReactionEventsTaskSchedulerSaveData other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }

        if (ReferenceEquals(other, this))
        {
            return true;
        }

        if (!object.Equals(CronTaskSchedulerId, other.CronTaskSchedulerId))
            return false;

        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1, so an empty instance hashes to 1. The id and the unknown fields are XORed in
    /// only when present, which keeps the hash consistent with Equals.
    /// </summary>
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (cronTaskSchedulerId_ != null) hash ^= CronTaskSchedulerId.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }

        return hash;
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    /// <summary>
    /// Tag 10 is field 1 with wire type 2 (1&lt;&lt;3|2), the length-delimited form used for a
    /// nested message.
    /// </summary>
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
    {
        if (cronTaskSchedulerId_ != null)
        {
            output.WriteRawTag(10);
            output.WriteMessage(CronTaskSchedulerId);
        }

        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    /// <summary>
    /// One byte for tag 10, then ComputeMessageSize counts the length prefix and the body of the
    /// id. An instance with no id and no unknown fields has size 0.
    /// </summary>
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (cronTaskSchedulerId_ != null)
        {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(CronTaskSchedulerId);
        }

        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }

        return size;
    }

    /// <summary>
    /// Merges into an existing id rather than replacing it, creating a fresh one first when this
    /// side has none, so no NullableUuid is shared with other. A null other changes nothing.
    /// </summary>
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ReactionEventsTaskSchedulerSaveData other)
    {
        if (other == null)
        {
            return;
        }

        if (other.cronTaskSchedulerId_ != null)
        {
            if (cronTaskSchedulerId_ == null)
            {
                CronTaskSchedulerId = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
            }

            CronTaskSchedulerId.MergeFrom(other.CronTaskSchedulerId);
        }

        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// Loops until ReadTag returns 0 at end of input; wire type 4 in the low three bits ends a
    /// group and returns to the caller.
    /// </summary>
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
            {
                // Abort on any end group tag.
                return;
            }

            switch (tag)
            {
                default:
                    // Any tag other than 10 is kept rather than dropped.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10:
                {
                    // Reading into the existing id means repeated occurrences of field 1 merge
                    // together.
                    if (cronTaskSchedulerId_ == null)
                    {
                        CronTaskSchedulerId = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
                    }

                    input.ReadMessage(cronTaskSchedulerId_);
                    break;
                }
            }
        }
    }
}
