using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using dralaria.driver.beltano.grpc.common;

namespace dralaria.driver.beltano.grpc.dataservicecore
{
    /// <summary>
    /// State of a single notification.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class NotificationState : IMessage<NotificationState>, IEquatable<NotificationState>, IDeepCloneable<NotificationState>, IBufferMessage
    {
        private UnknownFieldSet _unknownFields;

        public const int NotifyNameFieldNumber = 1;
        private NullableString notifyName_;

        public const int StateFieldNumber = 2;
        private NullableString state_;

        public const int ValueFieldNumber = 3;
        private NullableString value_;

        public const int ModificationTimeFieldNumber = 4;
        private Timestamp modificationTime_;

        public const int ErrorFieldNumber = 5;
        private int? error_;

        private static readonly MessageParser<NotificationState> _parser = new MessageParser<NotificationState>(() => new NotificationState());

        private static readonly FieldCodec<int?> _single_error_codec = FieldCodec.ForStructWrapper<int>(42u);

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<NotificationState> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            get { return IdataServiceCoreReflection.Descriptor.MessageTypes[616]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public NotificationState()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public NotificationState(NotificationState other) : this()
        {
            notifyName_ = other.notifyName_ != null ? other.notifyName_.Clone() : null;
            state_ = other.state_ != null ? other.state_.Clone() : null;
            value_ = other.value_ != null ? other.value_.Clone() : null;
            modificationTime_ = other.modificationTime_ != null ? other.modificationTime_.Clone() : null;
            Error = other.Error;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public NotificationState Clone()
        {
            return new NotificationState(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public NullableString NotifyName
        {
            get { return notifyName_; }
            set { notifyName_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public NullableString State
        {
            get { return state_; }
            set { state_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public NullableString Value
        {
            get { return value_; }
            set { value_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Timestamp ModificationTime
        {
            get { return modificationTime_; }
            set { modificationTime_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int? Error
        {
            get { return error_; }
            set { error_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as NotificationState);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(NotificationState other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (!Equals(NotifyName, other.NotifyName)) return false;
            if (!Equals(State, other.State)) return false;
            if (!Equals(Value, other.Value)) return false;
            if (!Equals(ModificationTime, other.ModificationTime)) return false;
            if (Error != other.Error) return false;

            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (notifyName_ != null)
            {
                hash ^= NotifyName.GetHashCode();
            }
            if (state_ != null)
            {
                hash ^= State.GetHashCode();
            }
            if (value_ != null)
            {
                hash ^= Value.GetHashCode();
            }
            if (modificationTime_ != null)
            {
                hash ^= ModificationTime.GetHashCode();
            }
            if (error_.HasValue)
            {
                hash ^= Error.GetHashCode();
            }
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (notifyName_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(NotifyName);
            }
            if (state_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(State);
            }
            if (value_ != null)
            {
                output.WriteRawTag(26);
                output.WriteMessage(Value);
            }
            if (modificationTime_ != null)
            {
                output.WriteRawTag(34);
                output.WriteMessage(ModificationTime);
            }
            if (error_.HasValue)
            {
                _single_error_codec.WriteTagAndValue(ref output, Error);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (notifyName_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(NotifyName);
            }
            if (state_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(State);
            }
            if (value_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(Value);
            }
            if (modificationTime_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(ModificationTime);
            }
            if (error_.HasValue)
            {
                size += _single_error_codec.CalculateSizeWithTag(Error);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(NotificationState other)
        {
            if (other == null)
            {
                return;
            }

            if (other.notifyName_ != null)
            {
                if (notifyName_ == null)
                {
                    NotifyName = new NullableString();
                }
                NotifyName.MergeFrom(other.NotifyName);
            }
            if (other.state_ != null)
            {
                if (state_ == null)
                {
                    State = new NullableString();
                }
                State.MergeFrom(other.State);
            }
            if (other.value_ != null)
            {
                if (value_ == null)
                {
                    Value = new NullableString();
                }
                Value.MergeFrom(other.Value);
            }
            if (other.modificationTime_ != null)
            {
                if (modificationTime_ == null)
                {
                    ModificationTime = new Timestamp();
                }
                ModificationTime.MergeFrom(other.ModificationTime);
            }
            if (other.error_.HasValue)
            {
                if (!error_.HasValue || other.Error != 0)
                {
                    Error = other.Error;
                }
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4)
                {
                    return;
                }

                switch (tag)
                {
                    case 10:
                        if (notifyName_ == null)
                        {
                            NotifyName = new NullableString();
                        }
                        input.ReadMessage(NotifyName);
                        break;
                    case 18:
                        if (state_ == null)
                        {
                            State = new NullableString();
                        }
                        input.ReadMessage(State);
                        break;
                    case 26:
                        if (value_ == null)
                        {
                            Value = new NullableString();
                        }
                        input.ReadMessage(Value);
                        break;
                    case 34:
                        if (modificationTime_ == null)
                        {
                            ModificationTime = new Timestamp();
                        }
                        input.ReadMessage(ModificationTime);
                        break;
                    case 42:
                        int? error = _single_error_codec.Read(ref input);
                        if (!error_.HasValue || error != 0)
                        {
                            Error = error;
                        }
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }
}
