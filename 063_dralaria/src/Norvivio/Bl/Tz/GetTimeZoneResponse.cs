using Norvivio.Bl.Tz;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using pb = global::Google.Protobuf;

namespace Norvivio.Bl.Tz {
  #region Messages

  [DebuggerDisplay("{ToString(),nq}")]
  public sealed class GetTimeZoneResponse : IMessage<GetTimeZoneResponse>, pb::IBufferMessage {
    private static readonly MessageParser<GetTimeZoneResponse> _parser = new MessageParser<GetTimeZoneResponse>(() => new GetTimeZoneResponse());
    private UnknownFieldSet _unknownFields;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<GetTimeZoneResponse> Parser { get { return _parser; } }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor {
      get { return global::Norvivio.Bl.Tz.TimeZonesManagerReflection.Descriptor.MessageTypes[17]; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor {
      get { return Descriptor; }
    }

    private readonly Google.Protobuf.Collections.RepeatedField<global::Norvivio.Bl.Tz.GetTimeZoneResponse.Types.Timezone> availableTimezones_ = new Google.Protobuf.Collections.RepeatedField<global::Norvivio.Bl.Tz.GetTimeZoneResponse.Types.Timezone>();

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public GetTimeZoneResponse() {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public GetTimeZoneResponse(GetTimeZoneResponse other) : this() {
      currentTimezone_ = other.currentTimezone_ != null ? other.currentTimezone_.Clone() : null;
      DaylightSavingModeOff = other.DaylightSavingModeOff;
      availableTimezones_ = other.availableTimezones_.Clone();
      _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public GetTimeZoneResponse Clone() {
      return new GetTimeZoneResponse(this);
    }

    /// <summary>Field number for the "current_timezone" field.</summary>
    public const int CurrentTimezoneFieldNumber = 1;
    private global::Norvivio.Bl.Tz.GetTimeZoneResponse.Types.Timezone currentTimezone_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public global::Norvivio.Bl.Tz.GetTimeZoneResponse.Types.Timezone CurrentTimezone {
      get { return currentTimezone_; }
      set {
        currentTimezone_ = value;
      }
    }

    /// <summary>Field number for the "daylight_saving_mode_off" field.</summary>
    public const int DaylightSavingModeOffFieldNumber = 2;
    private static readonly pb::FieldCodec<bool?> _single_daylightSavingModeOff_codec = pb::FieldCodec.ForStructWrapper<bool>(18);
    private bool? daylightSavingModeOff_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool? DaylightSavingModeOff {
      get { return daylightSavingModeOff_; }
      set {
        daylightSavingModeOff_ = value;
      }
    }

    /// <summary>Field number for the "available_timezones" field.</summary>
    public const int AvailableTimezonesFieldNumber = 3;
    private static readonly pb::FieldCodec<global::Norvivio.Bl.Tz.GetTimeZoneResponse.Types.Timezone> _repeated_availableTimezones_codec
        = pb::FieldCodec.ForMessage(26, global::Norvivio.Bl.Tz.GetTimeZoneResponse.Types.Timezone.Parser);
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Google.Protobuf.Collections.RepeatedField<global::Norvivio.Bl.Tz.GetTimeZoneResponse.Types.Timezone> AvailableTimezones {
      get { return availableTimezones_; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetTimeZoneResponse);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(GetTimeZoneResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(CurrentTimezone, other.CurrentTimezone)) return false;
      if (DaylightSavingModeOff != other.DaylightSavingModeOff) return false;
      if (!availableTimezones_.Equals(other.availableTimezones_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (currentTimezone_ != null) hash ^= CurrentTimezone.GetHashCode();
      if (daylightSavingModeOff_ != null) hash ^= DaylightSavingModeOff.GetHashCode();
      hash ^= availableTimezones_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override string ToString() {
      return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (currentTimezone_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(CurrentTimezone);
      }
      if (daylightSavingModeOff_ != null) {
        _single_daylightSavingModeOff_codec.WriteTagAndValue(ref output, DaylightSavingModeOff);
      }
      availableTimezones_.WriteTo(ref output, _repeated_availableTimezones_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (currentTimezone_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CurrentTimezone);
      }
      if (daylightSavingModeOff_ != null) {
        size += _single_daylightSavingModeOff_codec.CalculateSizeWithTag(DaylightSavingModeOff);
      }
      size += availableTimezones_.CalculateSize(_repeated_availableTimezones_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(GetTimeZoneResponse other) {
      if (other == null) {
        return;
      }
      if (other.currentTimezone_ != null) {
        if (currentTimezone_ == null) {
          CurrentTimezone = new global::Norvivio.Bl.Tz.GetTimeZoneResponse.Types.Timezone();
        }
        CurrentTimezone.MergeFrom(other.CurrentTimezone);
      }
      if (other.daylightSavingModeOff_ != null) {
        if (daylightSavingModeOff_ == null || other.DaylightSavingModeOff != false) {
          DaylightSavingModeOff = other.DaylightSavingModeOff;
        }
      }
      availableTimezones_.Add(other.availableTimezones_);
      _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (currentTimezone_ == null) {
              CurrentTimezone = new global::Norvivio.Bl.Tz.GetTimeZoneResponse.Types.Timezone();
            }
            input.ReadMessage(CurrentTimezone);
            break;
          }
          case 18: {
            bool? value = _single_daylightSavingModeOff_codec.Read(ref input);
            if (daylightSavingModeOff_ == null || value != false) {
              DaylightSavingModeOff = value;
            }
            break;
          }
          case 26: {
            availableTimezones_.AddEntriesFrom(ref input, _repeated_availableTimezones_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the GetTimeZoneResponse message type.</summary>
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static class Types {
      [DebuggerDisplay("{ToString(),nq}")]
      public sealed class Timezone : IMessage<Timezone>, pb::IBufferMessage {
        private static readonly MessageParser<Timezone> _parser = new MessageParser<Timezone>(() => new Timezone());
        private UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<Timezone> Parser { get { return _parser; } }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor {
          get { return global::Norvivio.Bl.Tz.GetTimeZoneResponse.Descriptor.NestedTypes[0]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor {
          get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Timezone() {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Timezone(Timezone other) : this() {
          timezoneId_ = other.timezoneId_;
          timezoneName_ = other.timezoneName_;
          _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Timezone Clone() {
          return new Timezone(this);
        }

        /// <summary>Field number for the "timezone_id" field.</summary>
        public const int TimezoneIdFieldNumber = 1;
        private string timezoneId_ = "";
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string TimezoneId {
          get { return timezoneId_; }
          set {
            timezoneId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "timezone_name" field.</summary>
        public const int TimezoneNameFieldNumber = 2;
        private string timezoneName_ = "";
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string TimezoneName {
          get { return timezoneName_; }
          set {
            timezoneName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as Timezone);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(Timezone other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (TimezoneId != other.TimezoneId) return false;
          if (TimezoneName != other.TimezoneName) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          if (TimezoneId.Length != 0) hash ^= TimezoneId.GetHashCode();
          if (TimezoneName.Length != 0) hash ^= TimezoneName.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString() {
          return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (TimezoneId.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(TimezoneId);
          }
          if (TimezoneName.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(TimezoneName);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (TimezoneId.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(TimezoneId);
          }
          if (TimezoneName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(TimezoneName);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(Timezone other) {
          if (other == null) {
            return;
          }
          if (other.TimezoneId.Length != 0) {
            TimezoneId = other.TimezoneId;
          }
          if (other.TimezoneName.Length != 0) {
            TimezoneName = other.TimezoneName;
          }
          _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                TimezoneId = input.ReadString();
                break;
              }
              case 18: {
                TimezoneName = input.ReadString();
                break;
              }
            }
          }
        }
      }

    }
    #endregion
  }
  #endregion
}
