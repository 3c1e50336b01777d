/*
 * Defines the protobuf file descriptor for the department service messages and the
 * DepartmentFieldsInclude message, which holds four boolean flags. The static constructor decodes
 * the embedded descriptor bytes and links them to the dependency descriptors and to the CLR
 * message types, so every message's Descriptor property reads from the descriptor built there.
 * DepartmentFieldsInclude writes a tag and value only for each flag that is true, and
 * CalculateSize counts two bytes per true flag to match. When parsing, it reads tags until the end
 * of input and keeps any unrecognised field in _unknownFields, so that field is written out again
 * on serialization.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am {

  public static partial class AmServiceDepartmentsReflection {

    #region Descriptor
    /// <summary>
    /// Reading this property first runs the static constructor, so callers always get the fully
    /// linked descriptor.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once, in the static constructor; stays null only if that constructor throws.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per AppDomain, before the first access to any static member of this class.
    /// </summary>
    static AmServiceDepartmentsReflection() {
      // The descriptor is stored as Base64 text split into string pieces; Concat joins them before
      // decoding, so the pieces must stay in order and unchanged.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiRhY2ZhL2FtL2FtX3NlcnZpY2VfZGVwYXJ0bWVudHMucHJvdG8SB2FjZmEu",
            "YW0aIGFjZmEvYW0vbW9kZWxzL2RlcGFydG1lbnRzLnByb3RvGilhY2ZhL2Ft",
            "L21vZGVscy9kZXBhcnRtZW50c19ub19saW5rcy5wcm90bxobYWNmYS9hbS9t",
            "b2RlbHMvcGVvcGxlLnByb3RvGhthY2ZhL2FtL21vZGVscy9tb2RlbHMucHJv",
            "dG8aG2FjZmEvYW0vbW9kZWxzL2xldmVscy5wcm90bxofYWNmYS9hbS9tb2Rl",
            "bHMvcHJvcGVydGllcy5wcm90bxocZ29vZ2xlL2FwaS9hbm5vdGF0aW9ucy5w",
            "cm90bxobZ29vZ2xlL3Byb3RvYnVmL2VtcHR5LnByb3RvGh5nb29nbGUvcHJv",
            "dG9idWYvd3JhcHBlcnMucHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90aW1lc3Rh",
            "bXAucHJvdG8ihwEKF0RlcGFydG1lbnRGaWVsZHNJbmNsdWRlEhYKDmluY2x1",
            "ZGVfcGVvcGxlGAEgASgIEhYKDmluY2x1ZGVfbGV2ZWxzGAIgASgIEhsKE2lu",
            "Y2x1ZGVfZGVwYXJ0bWVudHMYAyABKAgSHwoXaW5jbHVkZV9leHRlbmRlZF9w",
            "YXJhbXMYBCABKAgi2gEKFkxpc3REZXBhcnRtZW50c1JlcXVlc3QSMgoIaW5j",
            "bHVkZXMYASABKAsyIC5hY2ZhLmFtLkRlcGFydG1lbnRGaWVsZHNJbmNsdWRl",
            "EiYKCmdyb3VwX3NvcnQYAiABKAsyEi5hY2ZhLmFtLkdyb3VwU29ydBIqCgxn",
            "cm91cF9maWx0ZXIYAyABKAsyFC5hY2ZhLmFtLkdyb3VwRmlsdGVyEiEKBXRv",
            "a2VuGAQgASgLMhIuYWNmYS5hbS5QYWdlVG9rZW4SFQoNZGVwYXJ0bWVudF9p",
            "ZBgFIAEoCSJwChdMaXN0RGVwYXJ0bWVudHNSZXNwb25zZRIhCgV0b2tlbhgB",
            "IAEoCzISLmFjZmEuYW0uUGFnZVRva2VuEjIKC2RlcGFydG1lbnRzGAIgAygL",
            "Mh0uYWNmYS5hbS5EZXBhcnRtZW50RGVzY3JpcHRvciIjChVHZXREZXBhcnRt",
            "ZW50c1JlcXVlc3QSCgoCaWQYASABKAkiSwoWR2V0RGVwYXJ0bWVudHNSZXNw",
            "b25zZRIxCgpkZXBhcnRtZW50GAEgASgLMh0uYWNmYS5hbS5EZXBhcnRtZW50",
            "RGVzY3JpcHRvciJNChhDcmVhdGVEZXBhcnRtZW50c1JlcXVlc3QSMQoKZGVw",
            "YXJ0bWVudBgBIAEoCzIdLmFjZmEuYW0uRGVwYXJ0bWVudERlc2NyaXB0b3Ii",
            "TgoZQ3JlYXRlRGVwYXJ0bWVudHNSZXNwb25zZRIxCgpkZXBhcnRtZW50GAEg",
            "ASgLMh0uYWNmYS5hbS5EZXBhcnRtZW50RGVzY3JpcHRvciKgBQoYVXBkYXRl",
            "RGVwYXJ0bWVudHNSZXF1ZXN0ElQKEmRlcGFydG1lbnRfcGFja2V0cxgBIAMo",
            "CzI4LmFjZmEuYW0uVXBkYXRlRGVwYXJ0bWVudHNSZXF1ZXN0LkRlcGFydG1l",
            "bnRVcGRhdGVQYWNrZXQaqQIKFkRlcGFydG1lbnRzQ29sbGVjdGlvbnMSMgoL",
            "ZGVwYXJ0bWVudHMYCyADKAsyHS5hY2ZhLmFtLkRlcGFydG1lbnREZXNjcmlw",
            "dG9yEikKBnBlb3BsZRgMIAMoCzIZLmFjZmEuYW0uUGVyc29uRGVzY3JpcHRv",
            "chI1Cg1hY2Nlc3NfbGV2ZWxzGA0gAygLMh4uYWNmYS5hbS5BY2Nlc3NMZXZl",
            "bERlc2NyaXB0b3ISQwoVZXh0ZW5kZWRfcGFyYW1zX3ZhbHVlGA4gAygLMiAu",
            "YWNmYS5hbS5Qcm9wZXJ0eVZhbHVlRGVzY3JpcHRvckICGAESNAoPZXh0ZW5k",
            "ZWRfcGFyYW1zGA8gAygLMhsuYWNmYS5hbS5Qcm9wZXJ0eURlc2NyaXB0b3Ia",
            "gQIKFkRlcGFydG1lbnRVcGRhdGVQYWNrZXQSOgoKZGVwYXJ0bWVudBgUIAEo",
            "CzIkLmFjZmEuYW0uRGVwYXJ0bWVudERlc2NyaXB0b3JOb0xpbmtzSAASDgoE",
            "Z3VpZBgVIAEoCUgAEkkKB3JlbW92ZWQYHyABKAsyOC5hY2ZhLmFtLlVwZGF0",
            "ZURlcGFydG1lbnRzUmVxdWVzdC5EZXBhcnRtZW50c0NvbGxlY3Rpb25zEkcK",
            "BWFkZGVkGCAgASgLMjguYWNmYS5hbS5VcGRhdGVEZXBhcnRtZW50c1JlcXVl",
            "c3QuRGVwYXJ0bWVudHNDb2xsZWN0aW9uc0IHCgVtb2RlbCJPChlVcGRhdGVE",
            "ZXBhcnRtZW50c1Jlc3BvbnNlEjIKC2RlcGFydG1lbnRzGAEgAygLMh0uYWNm",
            "YS5hbS5EZXBhcnRtZW50RGVzY3JpcHRvciInChhEZWxldGVEZXBhcnRtZW50",
            "c1JlcXVlc3QSCwoDaWRzGAEgAygJIk8KGURlbGV0ZURlcGFydG1lbnRzUmVz",
            "cG9uc2USMgoLZGVwYXJ0bWVudHMYASADKAsyHS5hY2ZhLmFtLkRlcGFydG1l",
            "bnREZXNjcmlwdG9yIp0BChhTdHJlYW1EZXBhcnRtZW50c1JlcXVlc3QSKgoM",
            "Z3JvdXBfZmlsdGVyGAEgASgLMhQuYWNmYS5hbS5Hcm91cEZpbHRlchIyCghp",
            "bmNsdWRlcxgCIAEoCzIgLmFjZmEuYW0uRGVwYXJ0bWVudEZpZWxkc0luY2x1",
            "ZGUSIQoFdG9rZW4YAyABKAsyEi5hY2ZhLmFtLlBhZ2VUb2tlbiJyChlTdHJl",
            "YW1EZXBhcnRtZW50c1Jlc3BvbnNlEjIKC2RlcGFydG1lbnRzGAEgAygLMh0u",
            "YWNmYS5hbS5EZXBhcnRtZW50RGVzY3JpcHRvchIhCgV0b2tlbhgCIAEoCzIS",
            "LmFjZmEuYW0uUGFnZVRva2VuMrEEChREZXBhcnRtZW50TWFuYWdlbWVudBJU",
            "Cg9MaXN0RGVwYXJ0bWVudHMSHy5hY2ZhLmFtLkxpc3REZXBhcnRtZW50c1Jl",
            "cXVlc3QaIC5hY2ZhLmFtLkxpc3REZXBhcnRtZW50c1Jlc3BvbnNlElEKDkdl",
            "dERlcGFydG1lbnRzEh4uYWNmYS5hbS5HZXREZXBhcnRtZW50c1JlcXVlc3Qa",
            "Hy5hY2ZhLmFtLkdldERlcGFydG1lbnRzUmVzcG9uc2USWgoRQ3JlYXRlRGVw",
            "YXJ0bWVudHMSIS5hY2ZhLmFtLkNyZWF0ZURlcGFydG1lbnRzUmVxdWVzdBoi",
            "LmFjZmEuYW0uQ3JlYXRlRGVwYXJ0bWVudHNSZXNwb25zZRJaChFVcGRhdGVE",
            "ZXBhcnRtZW50cxIhLmFjZmEuYW0uVXBkYXRlRGVwYXJ0bWVudHNSZXF1ZXN0",
            "GiIuYWNmYS5hbS5VcGRhdGVEZXBhcnRtZW50c1Jlc3BvbnNlEloKEURlbGV0",
            "ZURlcGFydG1lbnRzEiEuYWNmYS5hbS5EZWxldGVEZXBhcnRtZW50c1JlcXVl",
            "c3QaIi5hY2ZhLmFtLkRlbGV0ZURlcGFydG1lbnRzUmVzcG9uc2USXAoRU3Ry",
            "ZWFtRGVwYXJ0bWVudHMSIS5hY2ZhLmFtLlN0cmVhbURlcGFydG1lbnRzUmVx",
            "dWVzdBoiLmFjZmEuYW0uU3RyZWFtRGVwYXJ0bWVudHNSZXNwb25zZTABYgZw",
            "cm90bzM="));
      // FromGeneratedCode reads each dependency's static Descriptor, which runs that class's
      // static constructor first. Each entry in the type-info array pairs a message with its
      // parser and property names, listed in field order. For DepartmentUpdatePacket the fourth
      // argument names the oneof "Model". UpdateDepartmentsRequest lists its two nested messages
      // in its last argument. The order of this array must match the order of messages in the
      // descriptor, because Descriptor properties look up MessageTypes by index.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Ixraren.Am.DepartmentsReflection.Descriptor, global::Ixraren.Am.DepartmentsNoLinksReflection.Descriptor, global::Ixraren.Am.PeopleReflection.Descriptor, global::Ixraren.Am.ModelsReflection.Descriptor, global::Ixraren.Am.LevelsReflection.Descriptor, global::Ixraren.Am.PropertiesReflection.Descriptor, global::Google.Api.AnnotationsReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.DepartmentFieldsInclude), global::Ixraren.Am.DepartmentFieldsInclude.Parser, new[]{ "IncludePeople", "IncludeLevels", "IncludeDepartments", "IncludeExtendedParams" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListDepartmentsRequest), global::Ixraren.Am.ListDepartmentsRequest.Parser, new[]{ "Includes", "GroupSort", "GroupFilter", "Token", "DepartmentId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListDepartmentsResponse), global::Ixraren.Am.ListDepartmentsResponse.Parser, new[]{ "Token", "Departments" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.GetDepartmentsRequest), global::Ixraren.Am.GetDepartmentsRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.GetDepartmentsResponse), global::Ixraren.Am.GetDepartmentsResponse.Parser, new[]{ "Department" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.CreateDepartmentsRequest), global::Ixraren.Am.CreateDepartmentsRequest.Parser, new[]{ "Department" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.CreateDepartmentsResponse), global::Ixraren.Am.CreateDepartmentsResponse.Parser, new[]{ "Department" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdateDepartmentsRequest), global::Ixraren.Am.UpdateDepartmentsRequest.Parser, new[]{ "DepartmentPackets" }, null, null, null, new pbr::GeneratedClrTypeInfo[] {
              new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentsCollections), global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentsCollections.Parser, new[]{ "Departments", "People", "AccessLevels", "ExtendedParamsValue", "ExtendedParams" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentUpdatePacket), global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentUpdatePacket.Parser, new[]{ "Department", "Guid", "Removed", "Added" }, new[]{ "Model" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdateDepartmentsResponse), global::Ixraren.Am.UpdateDepartmentsResponse.Parser, new[]{ "Departments" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.DeleteDepartmentsRequest), global::Ixraren.Am.DeleteDepartmentsRequest.Parser, new[]{ "Ids" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.DeleteDepartmentsResponse), global::Ixraren.Am.DeleteDepartmentsResponse.Parser, new[]{ "Departments" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.StreamDepartmentsRequest), global::Ixraren.Am.StreamDepartmentsRequest.Parser, new[]{ "GroupFilter", "Includes", "Token" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.StreamDepartmentsResponse), global::Ixraren.Am.StreamDepartmentsResponse.Parser, new[]{ "Departments", "Token" }, null, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  /// The debugger shows the diagnostic JSON from ToString, without surrounding quotes.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class DepartmentFieldsInclude : pb::IMessage<DepartmentFieldsInclude>, pb::IBufferMessage
  {
    /// <summary>
    /// The factory lambda creates an empty instance for each parse, and the parser then merges the
    /// input into it.
    /// </summary>
    private static readonly pb::MessageParser<DepartmentFieldsInclude> _parser = new pb::MessageParser<DepartmentFieldsInclude>(() => new DepartmentFieldsInclude());
    /// <summary>
    /// Stays null until a parse or merge meets a field this message does not know; WriteTo,
    /// CalculateSize and GetHashCode all skip it while it is null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Shared parser for reading this message from bytes or streams.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<DepartmentFieldsInclude> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 works only while DepartmentFieldsInclude stays the first message in the descriptor
      // and the first entry in the type-info array.
      get { return global::Ixraren.Am.AmServiceDepartmentsReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member that returns the same static descriptor, so code using only
      // IMessage reaches this message's schema.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DepartmentFieldsInclude() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DepartmentFieldsInclude(DepartmentFieldsInclude other) : this() {
      // All four fields are bools, so copying them by value fully separates the copy from the
      // original.
      includePeople_ = other.includePeople_;
      includeLevels_ = other.includeLevels_;
      includeDepartments_ = other.includeDepartments_;
      includeExtendedParams_ = other.includeExtendedParams_;
      // The unknown-field set is cloned instead of shared, so merging into the copy later does not
      // change the original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DepartmentFieldsInclude Clone() {
      // Deep copy through the copy constructor.
      return new DepartmentFieldsInclude(this);
    }

    /// <summary>Field number for the "include_people" field.</summary>
    public const int IncludePeopleFieldNumber = 1;
    /// <summary>
    /// Defaults to false. Under proto3 rules false is also the value that is never written to the
    /// wire.
    /// </summary>
    private bool includePeople_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IncludePeople {
      get { return includePeople_; }
      set {
        includePeople_ = value;
      }
    }

    /// <summary>Field number for the "include_levels" field.</summary>
    public const int IncludeLevelsFieldNumber = 2;
    private bool includeLevels_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IncludeLevels {
      get { return includeLevels_; }
      set {
        includeLevels_ = value;
      }
    }

    /// <summary>Field number for the "include_departments" field.</summary>
    public const int IncludeDepartmentsFieldNumber = 3;
    private bool includeDepartments_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IncludeDepartments {
      get { return includeDepartments_; }
      set {
        includeDepartments_ = value;
      }
    }

    /// <summary>Field number for the "include_extended_params" field.</summary>
    public const int IncludeExtendedParamsFieldNumber = 4;
    private bool includeExtendedParams_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IncludeExtendedParams {
      get { return includeExtendedParams_; }
      set {
        includeExtendedParams_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast yields null for any other type, and the typed overload returns false for null.
      return Equals(other as DepartmentFieldsInclude);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(DepartmentFieldsInclude other) {
      // A null argument is never equal, even though an instance with all flags false has no fields
      // set.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance is always equal, so the field checks are skipped.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Each flag is compared in turn; the first difference returns false.
      if (IncludePeople != other.IncludePeople) return false;
      if (IncludeLevels != other.IncludeLevels) return false;
      if (IncludeDepartments != other.IncludeDepartments) return false;
      if (IncludeExtendedParams != other.IncludeExtendedParams) return false;
      // Static object.Equals treats two null unknown-field sets as equal, and a null set as
      // unequal to a non-null one.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1, and the hash of each true flag is XORed in. Flags left at false add nothing,
      // so a message with no flags set and no unknown fields hashes to 1.
      int hash = 1;
      if (IncludePeople != false) hash ^= IncludePeople.GetHashCode();
      if (IncludeLevels != false) hash ^= IncludeLevels.GetHashCode();
      if (IncludeDepartments != false) hash ^= IncludeDepartments.GetHashCode();
      if (IncludeExtendedParams != false) hash ^= IncludeExtendedParams.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces JSON for diagnostics. It is meant for display, not as a wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo through IBufferMessage.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Only true flags are written. A false flag is left out, and reading treats a missing field
      // as false.
      if (IncludePeople != false) {
        // Tag 8 is field number 1 shifted left by three bits, with wire type 0 (varint). Fields 2,
        // 3 and 4 give 16, 24 and 32 in the same way.
        output.WriteRawTag(8);
        output.WriteBool(IncludePeople);
      }
      if (IncludeLevels != false) {
        output.WriteRawTag(16);
        output.WriteBool(IncludeLevels);
      }
      if (IncludeDepartments != false) {
        output.WriteRawTag(24);
        output.WriteBool(IncludeDepartments);
      }
      if (IncludeExtendedParams != false) {
        output.WriteRawTag(32);
        output.WriteBool(IncludeExtendedParams);
      }
      // Unknown fields are written after the known ones, so data from a newer schema passes
      // through.
      if (_unknownFields != null) {
        // The set writes its own tags and values into the same context.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must match exactly what InternalWriteTo writes, because length-prefixed embedding of this
      // message relies on the size.
      int size = 0;
      if (IncludePeople != false) {
        // One byte for the tag, since every tag value here is below 128, plus one byte for the
        // bool varint. For example, two true flags give a size of 4.
        size += 1 + 1;
      }
      if (IncludeLevels != false) {
        size += 1 + 1;
      }
      if (IncludeDepartments != false) {
        size += 1 + 1;
      }
      if (IncludeExtendedParams != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        // The unknown-field set adds the byte count of its own fields.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(DepartmentFieldsInclude other) {
      // Merging null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only true values are copied, so a merge can set a flag but never clear one. For example,
      // merging {IncludePeople=false} into {IncludePeople=true} keeps true.
      if (other.IncludePeople != false) {
        IncludePeople = other.IncludePeople;
      }
      if (other.IncludeLevels != false) {
        IncludeLevels = other.IncludeLevels;
      }
      if (other.IncludeDepartments != false) {
        IncludeDepartments = other.IncludeDepartments;
      }
      if (other.IncludeExtendedParams != false) {
        IncludeExtendedParams = other.IncludeExtendedParams;
      }
      // Unknown fields from both messages are combined, and the result may stay null when neither
      // message has any.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls back into InternalMergeFrom. Since this is a merge, fields already
      // set are overwritten only by fields present in the input.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      // Parse loop that keeps reading until the input is used up.
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Any tag not listed below, including a known field number sent with another wire type,
          // is kept in the unknown fields and not dropped.
          default:
            // MergeFieldFrom reads the value for the current tag and may create the set if it is
            // still null.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Tag 8 is field 1 as a varint. If the same field appears more than once, the last value
          // read wins.
          case 8: {
            IncludePeople = input.ReadBool();
            break;
          }
          case 16: {
            // Tag 16 is field 2, include_levels.
            IncludeLevels = input.ReadBool();
            break;
          }
          case 24: {
            // Tag 24 is field 3, include_departments.
            IncludeDepartments = input.ReadBool();
            break;
          }
          case 32: {
            // Tag 32 is field 4, include_extended_params.
            IncludeExtendedParams = input.ReadBool();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
#pragma warning restore CS0612, CS1591, CS3021
