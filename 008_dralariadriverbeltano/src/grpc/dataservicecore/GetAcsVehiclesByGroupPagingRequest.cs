/*
 * Holds one paging request: a list of group ids, a page number and size, a sort column and order,
 * an optional VehiclesFilter and VehicleShowColumn, two flags, and the ExVehIds list of Uuid
 * values. It converts to and from the protocol buffers wire format. Reading goes from the static
 * Parser into InternalMergeFrom, which sends each tag to its field and keeps unrecognised tags in
 * _unknownFields. Writing goes from WriteTo into InternalWriteTo, and CalculateSize predicts the
 * byte count of that output. Scalars at their default are neither written nor hashed, so unset and
 * default look the same. The copy constructor, Equals, GetHashCode, both writers and both merges
 * each handle all ten fields, so a new field must be added to each.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.dataservicecore {

  #region Messages
  /// <summary>
  /// The debugger shows the ToString JSON text, unquoted. Implementing IBufferMessage lets
  /// Google.Protobuf use the WriteContext and ParseContext paths below instead of stream-based
  /// ones.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class GetAcsVehiclesByGroupPagingRequest : pb::IMessage<GetAcsVehiclesByGroupPagingRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Stays null until a tag with no matching case is read. It is written after the known fields,
    /// so such data survives a parse-and-write round trip.
    /// </summary>
    private pb::UnknownFieldSet? _unknownFields;

    /// <summary>
    /// A single shared parser. Its factory makes an empty message, which parsing then fills through
    /// MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<GetAcsVehiclesByGroupPagingRequest> _parser = new pb::MessageParser<GetAcsVehiclesByGroupPagingRequest>(() => new GetAcsVehiclesByGroupPagingRequest());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetAcsVehiclesByGroupPagingRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's schema by its position in the message list of the file's
      // descriptor, so the index has to point at this message's entry.
      get { return global::dralaria.driver.beltano.grpc.dataservicecore.IdataServiceCoreReflection.Descriptor.MessageTypes[99]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Returns the same static descriptor to code that only holds an IMessage.
      get { return Descriptor; }
    }

    /// <summary>
    /// Readonly and never null. Callers change its contents through GroupIds and cannot swap in a
    /// different list.
    /// </summary>
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> groupIds_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetAcsVehiclesByGroupPagingRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetAcsVehiclesByGroupPagingRequest(GetAcsVehiclesByGroupPagingRequest other) : this() {
      // Clone gives the copy its own list, so adding to or removing from one message's list does
      // not change the other's.
      groupIds_ = other.groupIds_.Clone();
      pageNumber_ = other.pageNumber_;
      pageSize_ = other.pageSize_;
      sortedColumn_ = other.sortedColumn_;
      sortOrder_ = other.sortOrder_;
      // Submessages are cloned only when present, so an absent filter stays absent in the copy.
      filter_ = other.filter_ != null ? other.filter_.Clone() : null;
      onlyCount_ = other.onlyCount_;
      isShowRemoved_ = other.isShowRemoved_;
      showColumn_ = other.showColumn_ != null ? other.showColumn_.Clone() : null;
      exVehIds_ = other.exVehIds_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetAcsVehiclesByGroupPagingRequest Clone() {
      // Clone works by running the copy constructor on this instance.
      return new GetAcsVehiclesByGroupPagingRequest(this);
    }

    /// <summary>Field number for the "GroupIds" field.</summary>
    public const int GroupIdsFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> GroupIds {
      // Getter only. Entries are written as field 1 with tag 10.
      get { return groupIds_; }
    }

    /// <summary>Field number for the "PageNumber" field.</summary>
    public const int PageNumberFieldNumber = 2;
    /// <summary>
    /// No range check is made here, so zero and negative values are accepted. Zero is the default
    /// and is left off the wire.
    /// </summary>
    private int pageNumber_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int PageNumber {
      get { return pageNumber_; }
      set {
        pageNumber_ = value;
      }
    }

    /// <summary>Field number for the "PageSize" field.</summary>
    public const int PageSizeFieldNumber = 3;
    private int pageSize_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int PageSize {
      get { return pageSize_; }
      set {
        pageSize_ = value;
      }
    }

    /// <summary>Field number for the "SortedColumn" field.</summary>
    public const int SortedColumnFieldNumber = 4;
    /// <summary>
    /// Starts at DefaultVehicleSortedColumn, the value that InternalWriteTo, CalculateSize,
    /// GetHashCode and MergeFrom all treat as unset.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.VehicleSortedColumn sortedColumn_ = global::dralaria.driver.beltano.grpc.common.VehicleSortedColumn.DefaultVehicleSortedColumn;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.VehicleSortedColumn SortedColumn {
      get { return sortedColumn_; }
      set {
        sortedColumn_ = value;
      }
    }

    /// <summary>Field number for the "SortOrder" field.</summary>
    public const int SortOrderFieldNumber = 5;
    /// <summary>
    /// Starts at Ascending, so Ascending is never sent. A reader that finds no field 5 also ends up
    /// with Ascending.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.SortOrder sortOrder_ = global::dralaria.driver.beltano.grpc.common.SortOrder.Ascending;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.SortOrder SortOrder {
      get { return sortOrder_; }
      set {
        sortOrder_ = value;
      }
    }

    /// <summary>Field number for the "Filter" field.</summary>
    public const int FilterFieldNumber = 6;
    /// <summary>
    /// Null means the filter is absent. The setter takes null and so clears it, and the getter
    /// returns null when unset even though the property type is not marked nullable.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.dataservicecore.VehiclesFilter? filter_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::dralaria.driver.beltano.grpc.dataservicecore.VehiclesFilter Filter {
      get { return filter_; }
      set {
        filter_ = value;
      }
    }

    /// <summary>Field number for the "OnlyCount" field.</summary>
    public const int OnlyCountFieldNumber = 7;
    /// <summary>
    /// False is the default, so only true reaches the wire.
    /// </summary>
    private bool onlyCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool OnlyCount {
      get { return onlyCount_; }
      set {
        onlyCount_ = value;
      }
    }

    /// <summary>Field number for the "IsShowRemoved" field.</summary>
    public const int IsShowRemovedFieldNumber = 8;
    private bool isShowRemoved_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsShowRemoved {
      get { return isShowRemoved_; }
      set {
        isShowRemoved_ = value;
      }
    }

    /// <summary>Field number for the "ShowColumn" field.</summary>
    public const int ShowColumnFieldNumber = 9;
    /// <summary>
    /// Works like filter_: null means absent, and presence alone decides whether field 9 is
    /// written.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.dataservicecore.VehicleShowColumn? showColumn_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::dralaria.driver.beltano.grpc.dataservicecore.VehicleShowColumn ShowColumn {
      get { return showColumn_; }
      set {
        showColumn_ = value;
      }
    }

    /// <summary>Field number for the "ExVehIds" field.</summary>
    public const int ExVehIdsFieldNumber = 10;
    /// <summary>
    /// Tag 10 is field 1 shifted left three bits, OR wire type 2 (length-delimited): (1 &lt;&lt; 3)
    /// | 2 = 10. Each Uuid is written as its own tagged, length-prefixed entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.Uuid> _repeated_groupIds_codec
        = pb::FieldCodec.ForMessage(10, global::dralaria.driver.beltano.grpc.common.Uuid.Parser);
    /// <summary>
    /// Tag 82 is (10 &lt;&lt; 3) | 2, which is field 10, length-delimited.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.Uuid> _repeated_exVehIds_codec
        = pb::FieldCodec.ForMessage(82, global::dralaria.driver.beltano.grpc.common.Uuid.Parser);
    /// <summary>
    /// Readonly and never null, like groupIds_.
    /// </summary>
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> exVehIds_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> ExVehIds {
      get { return exVehIds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as cast turns an object of any other type into null, and the typed Equals then returns
      // false.
      return Equals(other as GetAcsVehiclesByGroupPagingRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetAcsVehiclesByGroupPagingRequest? other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The lists are compared element by element in order, so the same ids in a different order
      // make the messages unequal.
      if(!groupIds_.Equals(other.groupIds_)) return false;
      if (PageNumber != other.PageNumber) return false;
      if (PageSize != other.PageSize) return false;
      if (SortedColumn != other.SortedColumn) return false;
      if (SortOrder != other.SortOrder) return false;
      // object.Equals copes with null on either side. Two unset filters are equal, and an unset
      // filter never equals a set one, even an empty one.
      if (!object.Equals(Filter, other.Filter)) return false;
      if (OnlyCount != other.OnlyCount) return false;
      if (IsShowRemoved != other.IsShowRemoved) return false;
      if (!object.Equals(ShowColumn, other.ShowColumn)) return false;
      if(!exVehIds_.Equals(other.exVehIds_)) return false;
      // Unknown fields count too, so two messages that differ only in unrecognised data are
      // unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Fields are XORed into the hash, and default scalars and absent submessages are skipped.
      // Messages that Equals treats as equal therefore get the same hash.
      int hash = 1;
      hash ^= groupIds_.GetHashCode();
      if (PageNumber != 0) hash ^= PageNumber.GetHashCode();
      if (PageSize != 0) hash ^= PageSize.GetHashCode();
      if (SortedColumn != global::dralaria.driver.beltano.grpc.common.VehicleSortedColumn.DefaultVehicleSortedColumn) hash ^= SortedColumn.GetHashCode();
      if (SortOrder != global::dralaria.driver.beltano.grpc.common.SortOrder.Ascending) hash ^= SortOrder.GetHashCode();
      if (filter_ != null) hash ^= Filter.GetHashCode();
      if (OnlyCount != false) hash ^= OnlyCount.GetHashCode();
      if (IsShowRemoved != false) hash ^= IsShowRemoved.GetHashCode();
      if (showColumn_ != null) hash ^= ShowColumn.GetHashCode();
      hash ^= exVehIds_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces a JSON diagnostic form, which the DebuggerDisplay attribute also uses.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage comes back into InternalWriteTo through IBufferMessage.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order. An empty repeated field writes
      // nothing.
      groupIds_.WriteTo(ref output, _repeated_groupIds_codec);
      if (PageNumber != 0) {
        // Tag 16 is (2 << 3) | 0, a varint. Every tag in this method fits in one byte because each
        // field number here is below 16.
        output.WriteRawTag(16);
        output.WriteInt32(PageNumber);
      }
      if (PageSize != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(PageSize);
      }
      if (SortedColumn != global::dralaria.driver.beltano.grpc.common.VehicleSortedColumn.DefaultVehicleSortedColumn) {
        output.WriteRawTag(32);
        output.WriteEnum((int) SortedColumn);
      }
      if (SortOrder != global::dralaria.driver.beltano.grpc.common.SortOrder.Ascending) {
        output.WriteRawTag(40);
        output.WriteEnum((int) SortOrder);
      }
      // A present but empty filter is still written, as tag 50 followed by length 0. The reader
      // then creates an empty VehiclesFilter, so presence survives the round trip.
      if (filter_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(Filter);
      }
      if (OnlyCount != false) {
        output.WriteRawTag(56);
        output.WriteBool(OnlyCount);
      }
      if (IsShowRemoved != false) {
        output.WriteRawTag(64);
        output.WriteBool(IsShowRemoved);
      }
      if (showColumn_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(ShowColumn);
      }
      exVehIds_.WriteTo(ref output, _repeated_exVehIds_codec);
      // Unrecognised data is appended after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // The result must match InternalWriteTo byte for byte. A mismatch would give wrong length
      // prefixes wherever this message is nested inside another.
      int size = 0;
      size += groupIds_.CalculateSize(_repeated_groupIds_codec);
      if (PageNumber != 0) {
        // One byte for the tag plus the varint length of the value. For example, 3 costs 1+1 = 2
        // bytes, 300 costs 1+2 = 3, and any negative value costs 1+10 = 11 because negative int32
        // values are sign-extended to 64 bits.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PageNumber);
      }
      if (PageSize != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PageSize);
      }
      if (SortedColumn != global::dralaria.driver.beltano.grpc.common.VehicleSortedColumn.DefaultVehicleSortedColumn) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SortedColumn);
      }
      if (SortOrder != global::dralaria.driver.beltano.grpc.common.SortOrder.Ascending) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SortOrder);
      }
      if (filter_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Filter);
      }
      if (OnlyCount != false) {
        // A tag byte plus one value byte, since true always encodes as a single byte.
        size += 1 + 1;
      }
      if (IsShowRemoved != false) {
        size += 1 + 1;
      }
      if (showColumn_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ShowColumn);
      }
      size += exVehIds_.CalculateSize(_repeated_exVehIds_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetAcsVehiclesByGroupPagingRequest other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Entries are appended and duplicates are kept. For example, merging {A} into {A,B} gives
      // {A,B,A}.
      groupIds_.Add(other.groupIds_);
      // A scalar is copied only when it is non-default in other. Merging therefore cannot reset
      // PageNumber to 0, a flag to false or SortOrder to Ascending; set the property directly to
      // do that.
      if (other.PageNumber != 0) {
        PageNumber = other.PageNumber;
      }
      if (other.PageSize != 0) {
        PageSize = other.PageSize;
      }
      if (other.SortedColumn != global::dralaria.driver.beltano.grpc.common.VehicleSortedColumn.DefaultVehicleSortedColumn) {
        SortedColumn = other.SortedColumn;
      }
      if (other.SortOrder != global::dralaria.driver.beltano.grpc.common.SortOrder.Ascending) {
        SortOrder = other.SortOrder;
      }
      // A present filter is merged into the existing one, field by field, rather than replacing
      // it. An empty one is created first if this message has none.
      if (other.filter_ != null) {
        if (filter_ == null) {
          Filter = new global::dralaria.driver.beltano.grpc.dataservicecore.VehiclesFilter();
        }
        Filter.MergeFrom(other.Filter);
      }
      if (other.OnlyCount != false) {
        OnlyCount = other.OnlyCount;
      }
      if (other.IsShowRemoved != false) {
        IsShowRemoved = other.IsShowRemoved;
      }
      if (other.showColumn_ != null) {
        if (showColumn_ == null) {
          ShowColumn = new global::dralaria.driver.beltano.grpc.dataservicecore.VehicleShowColumn();
        }
        ShowColumn.MergeFrom(other.ShowColumn);
      }
      exVehIds_.Add(other.exVehIds_);
      // Unknown fields from both messages are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parsing into a message that already holds values merges with them: scalars take the last
      // value read and lists grow.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group. Returning here lets an enclosing group reader carry on from that
      // tag.
      if((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag without a case goes here, including a known field number with an unexpected
            // wire type. For example, tag 18 is field 2 sent length-delimited, and it is kept as
            // unknown data instead of setting PageNumber.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each occurrence of tag 10 appends to the list instead of replacing it.
            groupIds_.AddEntriesFrom(ref input, _repeated_groupIds_codec);
            break;
          }
          case 16: {
            PageNumber = input.ReadInt32();
            break;
          }
          case 24: {
            PageSize = input.ReadInt32();
            break;
          }
          case 32: {
            // The number read is cast without a check, so a value that VehicleSortedColumn does
            // not define is kept as that number and written back unchanged.
            SortedColumn = (global::dralaria.driver.beltano.grpc.common.VehicleSortedColumn) input.ReadEnum();
            break;
          }
          case 40: {
            SortOrder = (global::dralaria.driver.beltano.grpc.common.SortOrder) input.ReadEnum();
            break;
          }
          case 50: {
            // Repeated occurrences of field 6 merge into the same VehiclesFilter instance instead
            // of replacing it, which matches MergeFrom(other).
            if (filter_ == null) {
              Filter = new global::dralaria.driver.beltano.grpc.dataservicecore.VehiclesFilter();
            }
            input.ReadMessage(Filter);
            break;
          }
          case 56: {
            OnlyCount = input.ReadBool();
            break;
          }
          case 64: {
            IsShowRemoved = input.ReadBool();
            break;
          }
          case 74: {
            if (showColumn_ == null) {
              ShowColumn = new global::dralaria.driver.beltano.grpc.dataservicecore.VehicleShowColumn();
            }
            input.ReadMessage(ShowColumn);
            break;
          }
          case 82: {
            // Each occurrence of tag 82 appends to ExVehIds, just as tag 10 does for GroupIds.
            exVehIds_.AddEntriesFrom(ref input, _repeated_exVehIds_codec);
            break;
          }
        }
      }
    }
  }
  #endregion
}

#endregion Designer generated code
