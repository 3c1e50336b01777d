/*
 * Defines three protobuf message classes built on Google.Protobuf: a move request carrying an
 * access point, session id, nested Capabilities mode and pan/tilt doubles, and two messages that
 * each carry a pair of strings. Serialization starts at WriteTo, which hands the message to the
 * output stream; the stream calls back into InternalWriteTo. Parsing starts at
 * MergeFrom(CodedInputStream), which calls InternalMergeFrom to dispatch on each wire tag. Fields
 * still at their default value are skipped in writing, sizing, hashing and merging. Those four
 * places must therefore use the same default checks, or sizes, hashes and equality stop agreeing.
 */
using System;
using System.Diagnostics;

using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Norvivio.Bl.Ptz
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class MoveRequest
        : IMessage<MoveRequest>, IMessage, IEquatable<MoveRequest>, IDeepCloneable<MoveRequest>, IBufferMessage
    {
        /// <summary>
        /// The factory builds empty instances, which Parser uses as targets when it parses bytes
        /// into a new MoveRequest.
        /// </summary>
        private static readonly MessageParser<MoveRequest> _parser = new(() => new MoveRequest());

        /// <summary>
        /// Each field number fixes the wire tag used below: tag = number * 8 + wire type. For
        /// example, Mode is 3 * 8 + 2 = 26.
        /// </summary>
        public const int AccessPointFieldNumber = 1;
        public const int SessionIdFieldNumber = 2;
        public const int ModeFieldNumber = 3;
        public const int ValPanFieldNumber = 4;
        public const int ValTiltFieldNumber = 5;

        /// <summary>
        /// Stays null until a tag this class does not recognise is parsed. Such fields are kept
        /// here so they are written back out unchanged.
        /// </summary>
        private UnknownFieldSet _unknownFields;
        /// <summary>
        /// Starts as "" and the setter rejects null, so the Length checks elsewhere never see a
        /// null string.
        /// </summary>
        private string accessPoint_ = "";
        private int sessionId_;
        /// <summary>
        /// Null means the field is absent. Any non-null instance, even an empty one, is written
        /// with tag 26.
        /// </summary>
        private Capabilities mode_;
        private double valPan_;
        private double valTilt_;

        public static MessageParser<MoveRequest> Parser => _parser;

        /// <summary>
        /// Looked up by position in the telemetry file's message types, so this index must follow
        /// that order.
        /// </summary>
        public static MessageDescriptor Descriptor => TelemetryReflection.Descriptor.MessageTypes[0];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public MoveRequest()
        {
        }

        public MoveRequest(MoveRequest other) : this()
        {
            accessPoint_ = other.accessPoint_;
            sessionId_ = other.sessionId_;
            // Mode is cloned deeply so that editing the copy's Mode leaves the source untouched.
            // Strings and doubles are immutable, so plain assignment is enough for them.
            mode_ = other.mode_?.Clone();
            valPan_ = other.valPan_;
            valTilt_ = other.valTilt_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public MoveRequest Clone() => new(this);

        public string AccessPoint
        {
            get => accessPoint_;
            // CheckNotNull throws ArgumentNullException on null, which keeps the non-null string
            // invariant.
            set => accessPoint_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public int SessionId
        {
            get => sessionId_;
            set => sessionId_ = value;
        }

        public Capabilities Mode
        {
            get => mode_;
            // Accepts null, which clears the field so that it is neither written nor hashed.
            set => mode_ = value;
        }

        public double ValPan
        {
            get => valPan_;
            set => valPan_ = value;
        }

        public double ValTilt
        {
            get => valTilt_;
            set => valTilt_ = value;
        }

        public override bool Equals(object other) => Equals(other as MoveRequest);

        public bool Equals(MoveRequest other)
        {
            if (other is null) return false;
            if (ReferenceEquals(other, this)) return true;
            // Mode is compared by value through its own Equals. Preserved unknown fields also
            // count toward equality.
            return AccessPoint == other.AccessPoint
                && SessionId == other.SessionId
                && Equals(Mode, other.Mode)
                && ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ValPan, other.ValPan)
                && ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ValTilt, other.ValTilt)
                && Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            // Starts at 1 and XORs in only non-default fields, so a message with every field at
            // its default hashes to 1.
            var hash = 1;
            if (AccessPoint.Length != 0) hash ^= AccessPoint.GetHashCode();
            if (SessionId != 0) hash ^= SessionId.GetHashCode();
            if (mode_ is not null) hash ^= Mode.GetHashCode();
            if (ValPan != 0d) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ValPan);
            if (ValTilt != 0d) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ValTilt);
            if (_unknownFields is not null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        /// <summary>
        /// WriteRawMessage routes the write back into InternalWriteTo below.
        /// </summary>
        public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (AccessPoint.Length != 0)
            {
                // 10 = field 1 with wire type 2 (length-delimited): a length prefix followed by
                // the UTF-8 bytes.
                output.WriteRawTag(10);
                output.WriteString(AccessPoint);
            }
            if (SessionId != 0)
            {
                // 16 = field 2 with wire type 0 (varint).
                output.WriteRawTag(16);
                output.WriteInt32(SessionId);
            }
            if (mode_ is not null)
            {
                // 26 = field 3, length-delimited. WriteMessage writes the nested message's size
                // before its bytes.
                output.WriteRawTag(26);
                output.WriteMessage(Mode);
            }
            if (ValPan != 0d)
            {
                // 33 = field 4 with wire type 1 (fixed 64-bit). Tag 41 below is field 5 encoded
                // the same way.
                output.WriteRawTag(33);
                output.WriteDouble(ValPan);
            }
            if (ValTilt != 0d)
            {
                output.WriteRawTag(41);
                output.WriteDouble(ValTilt);
            }
            // Unknown fields go last, after every known field.
            _unknownFields?.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            var size = 0;
            // Every tag here fits in one byte because all field numbers are below 16. For example,
            // "ab" costs 1 + 1 (length) + 2 = 4 bytes.
            if (AccessPoint.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(AccessPoint);
            if (SessionId != 0) size += 1 + CodedOutputStream.ComputeInt32Size(SessionId);
            // ComputeMessageSize counts the nested length prefix as well as the nested bytes.
            if (mode_ is not null) size += 1 + CodedOutputStream.ComputeMessageSize(Mode);
            // A double is always 8 bytes on the wire, whatever its value, plus 1 tag byte.
            if (ValPan != 0d) size += 1 + 8;
            if (ValTilt != 0d) size += 1 + 8;
            if (_unknownFields is not null) size += _unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(MoveRequest other)
        {
            if (other is null) return;
            // Only non-default source values overwrite, so merging can never reset a field back to
            // its default.
            if (other.AccessPoint.Length != 0) AccessPoint = other.AccessPoint;
            if (other.SessionId != 0) SessionId = other.SessionId;
            if (other.mode_ is not null)
            {
                // Mode is merged field by field into the existing instance, and one is created
                // first if this side has none.
                if (mode_ is null) Mode = new Capabilities();
                Mode.MergeFrom(other.Mode);
            }
            if (other.ValPan != 0d) ValPan = other.ValPan;
            if (other.ValTilt != 0d) ValTilt = other.ValTilt;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 once this message's input is used up, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        AccessPoint = input.ReadString();
                        break;
                    case 16:
                        SessionId = input.ReadInt32();
                        break;
                    case 26:
                        // Repeated occurrences of field 3 merge into the same Mode instead of
                        // replacing it.
                        if (mode_ is null) Mode = new Capabilities();
                        input.ReadMessage(Mode);
                        break;
                    case 33:
                        ValPan = input.ReadDouble();
                        break;
                    case 41:
                        ValTilt = input.ReadDouble();
                        break;
                    default:
                        // The field under an unrecognised tag is read in full and stored, so
                        // parsing moves past it without losing it.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Структура данных описывающая информацию о сессии
    /// </summary>
    [Obsolete]
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class UserSessionInformation
        : IMessage<UserSessionInformation>, IMessage, IEquatable<UserSessionInformation>
        , IDeepCloneable<UserSessionInformation>, IBufferMessage
    {
        private static readonly MessageParser<UserSessionInformation> _parser = new(() => new UserSessionInformation());

        public const int UserNameFieldNumber = 1;
        public const int HostNameFieldNumber = 2;

        private UnknownFieldSet _unknownFields;
        /// <summary>
        /// Both strings start as "" and their setters reject null, so the Length checks never see
        /// null.
        /// </summary>
        private string userName_ = "";
        private string hostName_ = "";

        public static MessageParser<UserSessionInformation> Parser => _parser;

        /// <summary>
        /// Position 1 among the telemetry file's message types.
        /// </summary>
        public static MessageDescriptor Descriptor => TelemetryReflection.Descriptor.MessageTypes[1];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public UserSessionInformation()
        {
        }

        /// <summary>
        /// Both fields are immutable strings, so copying the references is a full copy. Unknown
        /// fields are cloned separately.
        /// </summary>
        public UserSessionInformation(UserSessionInformation other) : this()
        {
            userName_ = other.userName_;
            hostName_ = other.hostName_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public UserSessionInformation Clone() => new(this);

        public string UserName
        {
            get => userName_;
            set => userName_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public string HostName
        {
            get => hostName_;
            set => hostName_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public override bool Equals(object other) => Equals(other as UserSessionInformation);

        public bool Equals(UserSessionInformation other)
        {
            if (other is null) return false;
            if (ReferenceEquals(other, this)) return true;
            // Plain string equality is ordinal, so names that differ only in case are unequal.
            return UserName == other.UserName
                && HostName == other.HostName
                && Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            var hash = 1;
            // Empty strings are skipped, matching the writer, so an empty message hashes to 1.
            if (UserName.Length != 0) hash ^= UserName.GetHashCode();
            if (HostName.Length != 0) hash ^= HostName.GetHashCode();
            if (_unknownFields is not null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (UserName.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(UserName);
            }
            if (HostName.Length != 0)
            {
                // 18 = field 2 with wire type 2 (length-delimited).
                output.WriteRawTag(18);
                output.WriteString(HostName);
            }
            _unknownFields?.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            var size = 0;
            // Each present string costs 1 tag byte plus ComputeStringSize, which covers the length
            // prefix and UTF-8 bytes.
            if (UserName.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(UserName);
            if (HostName.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(HostName);
            if (_unknownFields is not null) size += _unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(UserSessionInformation other)
        {
            if (other is null) return;
            // A non-empty source name replaces this one. An empty source name leaves the current
            // value in place.
            if (other.UserName.Length != 0) UserName = other.UserName;
            if (other.HostName.Length != 0) HostName = other.HostName;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        UserName = input.ReadString();
                        break;
                    // Tag 18 sets HostName. Every other tag, including field 1 sent with a wrong
                    // wire type, goes to unknown fields.
                    case 18:
                        HostName = input.ReadString();
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Структура данных описывающая информацию о сессии
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class SessionInformation
        : IMessage<SessionInformation>, IMessage, IEquatable<SessionInformation>
        , IDeepCloneable<SessionInformation>, IBufferMessage
    {
        /// <summary>
        /// Supplies empty SessionInformation instances for Parser to fill.
        /// </summary>
        private static readonly MessageParser<SessionInformation> _parser = new(() => new SessionInformation());

        public const int SubjectNameFieldNumber = 1;
        public const int HostNameFieldNumber = 2;

        private UnknownFieldSet _unknownFields;
        private string subjectName_ = "";
        private string hostName_ = "";

        public static MessageParser<SessionInformation> Parser => _parser;

        /// <summary>
        /// Position 2 among the telemetry file's message types.
        /// </summary>
        public static MessageDescriptor Descriptor => TelemetryReflection.Descriptor.MessageTypes[2];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public SessionInformation()
        {
        }

        /// <summary>
        /// Copies both strings and clones unknown fields, so the two instances share no mutable
        /// state.
        /// </summary>
        public SessionInformation(SessionInformation other) : this()
        {
            subjectName_ = other.subjectName_;
            hostName_ = other.hostName_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public SessionInformation Clone() => new(this);

        public string SubjectName
        {
            get => subjectName_;
            set => subjectName_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public string HostName
        {
            get => hostName_;
            set => hostName_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public override bool Equals(object other) => Equals(other as SessionInformation);

        public bool Equals(SessionInformation other)
        {
            if (other is null) return false;
            if (ReferenceEquals(other, this)) return true;
            // Equal only when both strings and any preserved unknown fields match.
            return SubjectName == other.SubjectName
                && HostName == other.HostName
                && Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            var hash = 1;
            // Each non-empty string adds its hash by XOR. An instance whose fields are all empty
            // keeps the starting value 1.
            if (SubjectName.Length != 0) hash ^= SubjectName.GetHashCode();
            if (HostName.Length != 0) hash ^= HostName.GetHashCode();
            if (_unknownFields is not null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            // 10 = field 1 (SubjectName), length-delimited. It is written only when non-empty.
            if (SubjectName.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(SubjectName);
            }
            if (HostName.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(HostName);
            }
            _unknownFields?.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            var size = 0;
            // SubjectName "abc" adds 1 + 1 + 3 = 5 bytes. Empty strings add nothing, as the writer
            // omits them.
            if (SubjectName.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(SubjectName);
            if (HostName.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(HostName);
            if (_unknownFields is not null) size += _unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(SessionInformation other)
        {
            if (other is null) return;
            // As in the other classes, an empty source string never clears an existing value.
            if (other.SubjectName.Length != 0) SubjectName = other.SubjectName;
            if (other.HostName.Length != 0) HostName = other.HostName;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // A repeated tag 10 overwrites SubjectName, so the last occurrence in the
                    // input wins.
                    case 10:
                        SubjectName = input.ReadString();
                        break;
                    case 18:
                        HostName = input.ReadString();
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }
}
