/*
 * Defines an empty protobuf message, PingRequest, and the static holder that builds the descriptor
 * for its proto file. The static constructor decodes an embedded serialized descriptor, links it
 * to two dependency descriptors, and registers the PingRequest and PingResponse types with their
 * parsers. PingRequest declares no fields, so equality, hashing, sizing, writing and merging all
 * act only on its unknown-field set. Parsing goes from MergeFrom(CodedInputStream) through
 * ReadRawMessage into InternalMergeFrom. Writing goes from WriteTo through WriteRawMessage into
 * InternalWriteTo.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace dralaria.driver.beltano.grpc.monitoringservicecore
{
    /// <summary>Holder for reflection information generated from monitoring_service_core.proto</summary>
    public static class ImonitoringServiceCoreReflection
    {
        #region Descriptor
        /// <summary>File descriptor for monitoring_service_core.proto</summary>
        public static pbr::FileDescriptor Descriptor
        {
            get { return descriptor; }
        }
        /// <summary>
        /// Set once by the static constructor and only read afterwards through the Descriptor
        /// property.
        /// </summary>
        private static pbr::FileDescriptor descriptor;

        /// <summary>
        /// The runtime runs this before the first access to any static member, so Descriptor is
        /// never seen unset. The two dependency descriptors it reads are built before this
        /// descriptor is created from them.
        /// </summary>
        static ImonitoringServiceCoreReflection()
        {
            // The chunks are joined and decoded from base64 into the serialized descriptor bytes.
            // Their content is used as given and never read field by field here.
            byte[] descriptorData = global::System.Convert.FromBase64String(
                string.Concat(
                  "Ch5pbW9uaXRvcmluZ19zZXJ2aWNlX2NvcmUucHJvdG8SGGltb25pdG9yaW5n",
                  "X3NlcnZpY2VfY29yZRoMY29tbW9uLnByb3RvGhtnb29nbGUvcHJvdG9idWYv",
                  "ZW1wdHkucHJvdG8iDQoLUGluZ1JlcXVlc3QiDgoMUGluZ1Jlc3BvbnNlMnYK",
                  "HUlMRGF0YVNlcnZlck1vbml0b3JpbmdTZXJ2aWNlElUKBFBpbmcSJS5pbW9u",
                  "aXRvcmluZ19zZXJ2aWNlX2NvcmUuUGluZ1JlcXVlc3QaJi5pbW9uaXRvcmlu",
                  "Z19zZXJ2aWNlX2NvcmUuUGluZ1Jlc3BvbnNlQjSqAjFheGFjZmEuZHJpdmVy",
                  "LnJ1c2d1YXJkLmdycGMubW9uaXRvcmluZ3NlcnZpY2Vjb3JlYgZwcm90bzM="));
            // The order of the GeneratedClrTypeInfo entries must match the message order in the
            // descriptor, because PingRequest.Descriptor looks up index 0.
            descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
                new pbr::FileDescriptor[] { dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, },
                new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
                  new pbr::GeneratedClrTypeInfo(typeof(global::dralaria.driver.beltano.grpc.monitoringservicecore.PingRequest), global::dralaria.driver.beltano.grpc.monitoringservicecore.PingRequest.Parser, null, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::dralaria.driver.beltano.grpc.monitoringservicecore.PingResponse), global::dralaria.driver.beltano.grpc.monitoringservicecore.PingResponse.Parser, null, null, null, null, null)
                }));
        }
        #endregion
    }

    #region Messages
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed class PingRequest : pb::IMessage<PingRequest>
        , pb::IBufferMessage
    {
        /// <summary>
        /// One shared parser whose factory returns a fresh empty PingRequest for each parse.
        /// </summary>
        private static readonly pb::MessageParser<PingRequest> _parser = new pb::MessageParser<PingRequest>(() => new PingRequest());
        /// <summary>
        /// Since the message declares no fields, every field read from the wire lands here. It
        /// stays null until the first unknown field is merged.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<PingRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            // Index 0 relies on PingRequest being listed first among the registered message types.
            get { return global::dralaria.driver.beltano.grpc.monitoringservicecore.ImonitoringServiceCoreReflection.Descriptor.MessageTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PingRequest()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PingRequest(PingRequest other) : this()
        {
            // Gives the copy its own unknown-field set, so merging into one instance leaves the
            // other unchanged.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PingRequest Clone()
        {
            return new PingRequest(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as PingRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(PingRequest other)
        {
            // A null argument, including a non-PingRequest object cast to null by the overload
            // above, is never equal.
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // The static object.Equals treats two null sets as equal, so two freshly constructed
            // messages compare equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            // Starting at 1 gives every message without unknown fields the same hash of 1, which
            // stays consistent with Equals.
            int hash = 1;
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // WriteRawMessage calls back into InternalWriteTo below.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            // With no unknown fields nothing is written, so an empty message serializes to zero
            // bytes.
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            // The result is 0 for a message with no unknown fields, which matches what
            // InternalWriteTo writes.
            int size = 0;
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(PingRequest other)
        {
            // Merging from null is a no-op rather than an error.
            if (other == null)
            {
                return;
            }
            // Unknown fields from other are combined into this message's set, which may be created
            // here if it was null.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            // ReadRawMessage drives the loop in InternalMergeFrom.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop normally.
            while ((tag = input.ReadTag()) != 0)
            {
                // The low three bits of a tag hold the wire type, and 4 marks an end-group. For
                // example, tag 12 gives 12 & 7 = 4. The method returns at that point and leaves
                // the group's end to the enclosing parser.
                if ((tag & 7) == 4)
                {
                    return;
                }
                // Every other tag is kept as an unknown field, so re-serializing the message
                // reproduces fields it does not declare.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            }
        }
    }

    #endregion
}
