using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using dralaria.driver.beltano.grpc.common;

namespace dralaria.driver.beltano.grpc.dataservicecore
{
    /// <summary>
    /// Set of changes reported by the data service.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class LNetworkChanges : IMessage<LNetworkChanges>, IEquatable<LNetworkChanges>, IDeepCloneable<LNetworkChanges>, IBufferMessage
    {
        private UnknownFieldSet _unknownFields;

        public const int PropertiesFieldNumber = 1;
        public const int StatesFieldNumber = 2;
        public const int OperationResultsFieldNumber = 3;
        public const int LinkChangesFieldNumber = 4;
        public const int NetworksAddedFieldNumber = 5;
        public const int ServersAddedFieldNumber = 6;
        public const int DriversAddedFieldNumber = 7;
        public const int ResourcesRemovedFieldNumber = 8;

        private static readonly MessageParser<LNetworkChanges> _parser = new MessageParser<LNetworkChanges>(() => new LNetworkChanges());

        private static readonly FieldCodec<LResourceProperty> _repeated_properties_codec = FieldCodec.ForMessage(10u, LResourceProperty.Parser);
        private static readonly FieldCodec<LResourceProperty> _repeated_states_codec = FieldCodec.ForMessage(18u, LResourceProperty.Parser);
        private static readonly FieldCodec<LOperationResult> _repeated_operationResults_codec = FieldCodec.ForMessage(26u, LOperationResult.Parser);
        private static readonly FieldCodec<LLinkChanged> _repeated_linkChanges_codec = FieldCodec.ForMessage(34u, LLinkChanged.Parser);
        private static readonly FieldCodec<LNetworkAdded> _repeated_networksAdded_codec = FieldCodec.ForMessage(42u, LNetworkAdded.Parser);
        private static readonly FieldCodec<LServerAdded> _repeated_serversAdded_codec = FieldCodec.ForMessage(50u, LServerAdded.Parser);
        private static readonly FieldCodec<LDriverAdded> _repeated_driversAdded_codec = FieldCodec.ForMessage(58u, LDriverAdded.Parser);
        private static readonly FieldCodec<LResourceInfo> _repeated_resourcesRemoved_codec = FieldCodec.ForMessage(66u, LResourceInfo.Parser);

        private readonly RepeatedField<LResourceProperty> properties_ = new RepeatedField<LResourceProperty>();
        private readonly RepeatedField<LResourceProperty> states_ = new RepeatedField<LResourceProperty>();
        private readonly RepeatedField<LOperationResult> operationResults_ = new RepeatedField<LOperationResult>();
        private readonly RepeatedField<LLinkChanged> linkChanges_ = new RepeatedField<LLinkChanged>();
        private readonly RepeatedField<LNetworkAdded> networksAdded_ = new RepeatedField<LNetworkAdded>();
        private readonly RepeatedField<LServerAdded> serversAdded_ = new RepeatedField<LServerAdded>();
        private readonly RepeatedField<LDriverAdded> driversAdded_ = new RepeatedField<LDriverAdded>();
        private readonly RepeatedField<LResourceInfo> resourcesRemoved_ = new RepeatedField<LResourceInfo>();

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<LNetworkChanges> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            get { return IdataServiceCoreReflection.Descriptor.MessageTypes[615]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LNetworkChanges()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LNetworkChanges(LNetworkChanges other) : this()
        {
            properties_ = other.properties_.Clone();
            states_ = other.states_.Clone();
            operationResults_ = other.operationResults_.Clone();
            linkChanges_ = other.linkChanges_.Clone();
            networksAdded_ = other.networksAdded_.Clone();
            serversAdded_ = other.serversAdded_.Clone();
            driversAdded_ = other.driversAdded_.Clone();
            resourcesRemoved_ = other.resourcesRemoved_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LNetworkChanges Clone()
        {
            return new LNetworkChanges(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LResourceProperty> Properties
        {
            get { return properties_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LResourceProperty> States
        {
            get { return states_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LOperationResult> OperationResults
        {
            get { return operationResults_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LLinkChanged> LinkChanges
        {
            get { return linkChanges_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LNetworkAdded> NetworksAdded
        {
            get { return networksAdded_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LServerAdded> ServersAdded
        {
            get { return serversAdded_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LDriverAdded> DriversAdded
        {
            get { return driversAdded_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LResourceInfo> ResourcesRemoved
        {
            get { return resourcesRemoved_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as LNetworkChanges);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(LNetworkChanges other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (!properties_.Equals(other.properties_)) return false;
            if (!states_.Equals(other.states_)) return false;
            if (!operationResults_.Equals(other.operationResults_)) return false;
            if (!linkChanges_.Equals(other.linkChanges_)) return false;
            if (!networksAdded_.Equals(other.networksAdded_)) return false;
            if (!serversAdded_.Equals(other.serversAdded_)) return false;
            if (!driversAdded_.Equals(other.driversAdded_)) return false;
            if (!resourcesRemoved_.Equals(other.resourcesRemoved_)) return false;

            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            hash ^= properties_.GetHashCode();
            hash ^= states_.GetHashCode();
            hash ^= operationResults_.GetHashCode();
            hash ^= linkChanges_.GetHashCode();
            hash ^= networksAdded_.GetHashCode();
            hash ^= serversAdded_.GetHashCode();
            hash ^= driversAdded_.GetHashCode();
            hash ^= resourcesRemoved_.GetHashCode();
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
            properties_.WriteTo(ref output, _repeated_properties_codec);
            states_.WriteTo(ref output, _repeated_states_codec);
            operationResults_.WriteTo(ref output, _repeated_operationResults_codec);
            linkChanges_.WriteTo(ref output, _repeated_linkChanges_codec);
            networksAdded_.WriteTo(ref output, _repeated_networksAdded_codec);
            serversAdded_.WriteTo(ref output, _repeated_serversAdded_codec);
            driversAdded_.WriteTo(ref output, _repeated_driversAdded_codec);
            resourcesRemoved_.WriteTo(ref output, _repeated_resourcesRemoved_codec);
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
            size += properties_.CalculateSize(_repeated_properties_codec);
            size += states_.CalculateSize(_repeated_states_codec);
            size += operationResults_.CalculateSize(_repeated_operationResults_codec);
            size += linkChanges_.CalculateSize(_repeated_linkChanges_codec);
            size += networksAdded_.CalculateSize(_repeated_networksAdded_codec);
            size += serversAdded_.CalculateSize(_repeated_serversAdded_codec);
            size += driversAdded_.CalculateSize(_repeated_driversAdded_codec);
            size += resourcesRemoved_.CalculateSize(_repeated_resourcesRemoved_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(LNetworkChanges other)
        {
            if (other == null)
            {
                return;
            }

            properties_.Add(other.properties_);
            states_.Add(other.states_);
            operationResults_.Add(other.operationResults_);
            linkChanges_.Add(other.linkChanges_);
            networksAdded_.Add(other.networksAdded_);
            serversAdded_.Add(other.serversAdded_);
            driversAdded_.Add(other.driversAdded_);
            resourcesRemoved_.Add(other.resourcesRemoved_);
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
                        properties_.AddEntriesFrom(ref input, _repeated_properties_codec);
                        break;
                    case 18:
                        states_.AddEntriesFrom(ref input, _repeated_states_codec);
                        break;
                    case 26:
                        operationResults_.AddEntriesFrom(ref input, _repeated_operationResults_codec);
                        break;
                    case 34:
                        linkChanges_.AddEntriesFrom(ref input, _repeated_linkChanges_codec);
                        break;
                    case 42:
                        networksAdded_.AddEntriesFrom(ref input, _repeated_networksAdded_codec);
                        break;
                    case 50:
                        serversAdded_.AddEntriesFrom(ref input, _repeated_serversAdded_codec);
                        break;
                    case 58:
                        driversAdded_.AddEntriesFrom(ref input, _repeated_driversAdded_codec);
                        break;
                    case 66:
                        resourcesRemoved_.AddEntriesFrom(ref input, _repeated_resourcesRemoved_codec);
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }
}
