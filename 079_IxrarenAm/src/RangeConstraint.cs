/*
 * Defines the RangeConstraint protobuf message, which holds three independent one-of groups (a
 * minimum, a maximum and a default), each set as an int, double, int64 or uint64 value or left
 * unset. Each group keeps its value boxed in one object field next to a case enum, and every typed
 * setter, getter, Has and Clear member reads or writes that pair. Equality, hashing, size
 * calculation, binary writing and parsing all walk the same twelve fields in field-number order
 * and treat unset cases as absent. Fields the parser does not recognise are kept in an
 * unknown-field set and written back out after the known ones.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Ixraren.Am {

  /// <summary>
  ///types of value constraints
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class RangeConstraint : pb::IMessage<global::Ixraren.Am.RangeConstraint>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Holds tags and payloads the parser did not match, so they survive a parse-then-write round
    /// trip; it stays null until such a field is read or merged in, and every user below checks or
    /// passes on that null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Wire field numbers, grouped as 1–4 for the minimum, 10–13 for the maximum and 20–23 for the
    /// default. Each one-of case enum below uses the same number as its value, so casting a case to
    /// int yields its field number. The tags in the writer and parser are field number times eight
    /// plus wire type.
    /// </summary>
    public const int MinIntFieldNumber = 1;
    public const int MinDoubleFieldNumber = 2;
    public const int MinInt64FieldNumber = 3;
    public const int MinUint64FieldNumber = 4;
    public const int MaxIntFieldNumber = 10;
    public const int MaxDoubleFieldNumber = 11;
    public const int MaxInt64FieldNumber = 12;
    public const int MaxUint64FieldNumber = 13;
    public const int DefaultIntFieldNumber = 20;
    public const int DefaultDoubleFieldNumber = 21;
    public const int DefaultInt64FieldNumber = 22;
    public const int DefaultUint64FieldNumber = 23;

    /// <summary>
    /// Invariant for this pair: min_ is null exactly when minCase_ is None, and otherwise holds a
    /// boxed value whose type matches the case (int, double, long or ulong). The typed getters
    /// unbox with an exact cast, so the case check in front of each cast is what keeps it from
    /// failing.
    /// </summary>
    private object min_;
    private MinOneofCase minCase_;
    /// <summary>Enum of possible cases for the "Min" oneof.</summary>
    public enum MinOneofCase {
      /// <summary>
      /// None is zero, so a new instance or one after ClearMin reports no minimum set without any
      /// explicit initialisation.
      /// </summary>
      None = 0,
      MinInt = 1,
      MinDouble = 2,
      MinInt64 = 3,
      MinUint64 = 4,
    }

    /// <summary>
    /// Same invariant as the minimum pair: max_ is null when maxCase_ is None, otherwise a boxed
    /// value of the type the case names.
    /// </summary>
    private object max_;
    private MaxOneofCase maxCase_;
    /// <summary>Enum of possible cases for the "Max" oneof.</summary>
    public enum MaxOneofCase {
      None = 0,
      MaxInt = 10,
      MaxDouble = 11,
      MaxInt64 = 12,
      MaxUint64 = 13,
    }

    /// <summary>
    /// Same invariant again for the default group: default_ is null when defaultCase_ is None,
    /// otherwise a boxed value of the case's type.
    /// </summary>
    private object default_;
    private DefaultOneofCase defaultCase_;
    /// <summary>Enum of possible cases for the "Default" oneof.</summary>
    public enum DefaultOneofCase {
      None = 0,
      DefaultInt = 20,
      DefaultDouble = 21,
      DefaultInt64 = 22,
      DefaultUint64 = 23,
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the first message type listed in the containing file's descriptor; reordering
      // messages in that descriptor would change which type this returns.
      get { return global::Ixraren.Am.PropertiesReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public RangeConstraint() {
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public RangeConstraint(RangeConstraint other) : this() {
      // Each group is copied through its typed setter, so the copy gets its own boxed value and
      // the matching case; a group that is None in the source hits no branch and stays None here.
      switch (other.MinCase) {
        case MinOneofCase.MinInt:
          MinInt = other.MinInt;
          break;
        case MinOneofCase.MinDouble:
          MinDouble = other.MinDouble;
          break;
        case MinOneofCase.MinInt64:
          MinInt64 = other.MinInt64;
          break;
        case MinOneofCase.MinUint64:
          MinUint64 = other.MinUint64;
          break;
      }

      switch (other.MaxCase) {
        case MaxOneofCase.MaxInt:
          MaxInt = other.MaxInt;
          break;
        case MaxOneofCase.MaxDouble:
          MaxDouble = other.MaxDouble;
          break;
        case MaxOneofCase.MaxInt64:
          MaxInt64 = other.MaxInt64;
          break;
        case MaxOneofCase.MaxUint64:
          MaxUint64 = other.MaxUint64;
          break;
      }

      switch (other.DefaultCase) {
        case DefaultOneofCase.DefaultInt:
          DefaultInt = other.DefaultInt;
          break;
        case DefaultOneofCase.DefaultDouble:
          DefaultDouble = other.DefaultDouble;
          break;
        case DefaultOneofCase.DefaultInt64:
          DefaultInt64 = other.DefaultInt64;
          break;
        case DefaultOneofCase.DefaultUint64:
          DefaultUint64 = other.DefaultUint64;
          break;
      }

      // The unknown fields are cloned rather than shared, so later merges into the copy leave the
      // source's set as it was.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public RangeConstraint Clone() {
      // Delegates to the copy constructor, so the clone has the same set cases, values and unknown
      // fields as this instance.
      return new RangeConstraint(this);
    }

    /// <summary>Value of the "min_int" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public int MinInt {
      // Reads as zero whenever another minimum case is active, for example after MinDouble = 2.5
      // this returns 0 rather than failing the unboxing cast.
      get { return HasMinInt ? (int) min_ : 0; }
      set {
        // Setting any typed minimum replaces whatever minimum was there before, whatever its type,
        // because the box and the case are overwritten together.
        min_ = value;
        minCase_ = MinOneofCase.MinInt;
      }
    }
    /// <summary>Gets whether the "min_int" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public bool HasMinInt {
      get { return minCase_ == MinOneofCase.MinInt; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "min_int"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void ClearMinInt() {
      // Only clears the group when this particular case is active, so ClearMinInt leaves a
      // MinDouble value untouched.
      if (HasMinInt) {
        ClearMin();
      }
    }

    /// <summary>Value of the "min_double" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public double MinDouble {
      // Returns 0D when the active minimum is not a double; otherwise it unboxes the stored value.
      get { return HasMinDouble ? (double) min_ : 0D; }
      set {
        min_ = value;
        minCase_ = MinOneofCase.MinDouble;
      }
    }
    /// <summary>Gets whether the "min_double" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public bool HasMinDouble {
      get { return minCase_ == MinOneofCase.MinDouble; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "min_double"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void ClearMinDouble() {
      if (HasMinDouble) {
        ClearMin();
      }
    }

    /// <summary>Value of the "min_int64" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public long MinInt64 {
      // Same pattern with a long: zero unless MinInt64 is the active case.
      get { return HasMinInt64 ? (long) min_ : 0L; }
      set {
        min_ = value;
        minCase_ = MinOneofCase.MinInt64;
      }
    }
    /// <summary>Gets whether the "min_int64" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public bool HasMinInt64 {
      get { return minCase_ == MinOneofCase.MinInt64; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "min_int64"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void ClearMinInt64() {
      if (HasMinInt64) {
        ClearMin();
      }
    }

    /// <summary>Value of the "min_uint64" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public ulong MinUint64 {
      // Same pattern with a ulong: zero unless MinUint64 is the active case.
      get { return HasMinUint64 ? (ulong) min_ : 0UL; }
      set {
        min_ = value;
        minCase_ = MinOneofCase.MinUint64;
      }
    }
    /// <summary>Gets whether the "min_uint64" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public bool HasMinUint64 {
      get { return minCase_ == MinOneofCase.MinUint64; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "min_uint64"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void ClearMinUint64() {
      if (HasMinUint64) {
        ClearMin();
      }
    }

    /// <summary>Value of the "max_int" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public int MaxInt {
      // Reads from the max group, which is independent of min, so a minimum and a maximum of
      // different numeric types can be set at once.
      get { return HasMaxInt ? (int) max_ : 0; }
      set {
        max_ = value;
        maxCase_ = MaxOneofCase.MaxInt;
      }
    }
    /// <summary>Gets whether the "max_int" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public bool HasMaxInt {
      get { return maxCase_ == MaxOneofCase.MaxInt; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "max_int"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void ClearMaxInt() {
      if (HasMaxInt) {
        ClearMax();
      }
    }

    /// <summary>Value of the "max_double" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public double MaxDouble {
      get { return HasMaxDouble ? (double) max_ : 0D; }
      set {
        // Replaces any previously set maximum of another type, as in the minimum group.
        max_ = value;
        maxCase_ = MaxOneofCase.MaxDouble;
      }
    }
    /// <summary>Gets whether the "max_double" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public bool HasMaxDouble {
      get { return maxCase_ == MaxOneofCase.MaxDouble; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "max_double"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void ClearMaxDouble() {
      if (HasMaxDouble) {
        ClearMax();
      }
    }

    /// <summary>Value of the "max_int64" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public long MaxInt64 {
      get { return HasMaxInt64 ? (long) max_ : 0L; }
      set {
        max_ = value;
        maxCase_ = MaxOneofCase.MaxInt64;
      }
    }
    /// <summary>Gets whether the "max_int64" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public bool HasMaxInt64 {
      get { return maxCase_ == MaxOneofCase.MaxInt64; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "max_int64"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void ClearMaxInt64() {
      if (HasMaxInt64) {
        ClearMax();
      }
    }

    /// <summary>Value of the "max_uint64" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public ulong MaxUint64 {
      get { return HasMaxUint64 ? (ulong) max_ : 0UL; }
      set {
        max_ = value;
        maxCase_ = MaxOneofCase.MaxUint64;
      }
    }
    /// <summary>Gets whether the "max_uint64" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public bool HasMaxUint64 {
      get { return maxCase_ == MaxOneofCase.MaxUint64; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "max_uint64"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void ClearMaxUint64() {
      if (HasMaxUint64) {
        ClearMax();
      }
    }

    /// <summary>Value of the "default_int" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public int DefaultInt {
      // The default group works like the other two: zero unless DefaultInt is the active case, and
      // the setter replaces any other default type.
      get { return HasDefaultInt ? (int) default_ : 0; }
      set {
        default_ = value;
        defaultCase_ = DefaultOneofCase.DefaultInt;
      }
    }
    /// <summary>Gets whether the "default_int" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public bool HasDefaultInt {
      get { return defaultCase_ == DefaultOneofCase.DefaultInt; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "default_int"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void ClearDefaultInt() {
      if (HasDefaultInt) {
        ClearDefault();
      }
    }

    /// <summary>Value of the "default_double" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public double DefaultDouble {
      get { return HasDefaultDouble ? (double) default_ : 0D; }
      set {
        default_ = value;
        defaultCase_ = DefaultOneofCase.DefaultDouble;
      }
    }
    /// <summary>Gets whether the "default_double" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public bool HasDefaultDouble {
      get { return defaultCase_ == DefaultOneofCase.DefaultDouble; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "default_double"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void ClearDefaultDouble() {
      if (HasDefaultDouble) {
        ClearDefault();
      }
    }

    /// <summary>Value of the "default_int64" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public long DefaultInt64 {
      get { return HasDefaultInt64 ? (long) default_ : 0L; }
      set {
        default_ = value;
        defaultCase_ = DefaultOneofCase.DefaultInt64;
      }
    }
    /// <summary>Gets whether the "default_int64" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public bool HasDefaultInt64 {
      get { return defaultCase_ == DefaultOneofCase.DefaultInt64; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "default_int64"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void ClearDefaultInt64() {
      if (HasDefaultInt64) {
        ClearDefault();
      }
    }

    /// <summary>Value of the "default_uint64" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public ulong DefaultUint64 {
      get { return HasDefaultUint64 ? (ulong) default_ : 0UL; }
      set {
        default_ = value;
        defaultCase_ = DefaultOneofCase.DefaultUint64;
      }
    }
    /// <summary>Gets whether the "default_uint64" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public bool HasDefaultUint64 {
      get { return defaultCase_ == DefaultOneofCase.DefaultUint64; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "default_uint64"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void ClearDefaultUint64() {
      if (HasDefaultUint64) {
        ClearDefault();
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public MinOneofCase MinCase {
      get { return minCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void ClearMin() {
      // Resets the case and drops the boxed value together, restoring the invariant that a None
      // case has a null value.
      minCase_ = MinOneofCase.None;
      min_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public MaxOneofCase MaxCase {
      get { return maxCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void ClearMax() {
      maxCase_ = MaxOneofCase.None;
      max_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public DefaultOneofCase DefaultCase {
      get { return defaultCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void ClearDefault() {
      defaultCase_ = DefaultOneofCase.None;
      default_ = null;
    }

    /// <summary>
    /// One shared parser whose factory creates an empty instance for each parse.
    /// </summary>
    private static readonly pb::MessageParser<RangeConstraint> _parser = new pb::MessageParser<RangeConstraint>(() => new RangeConstraint());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public static pb::MessageParser<RangeConstraint> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public override bool Equals(object other) {
      // A non-RangeConstraint argument becomes null through the as cast, so the typed overload
      // returns false for it.
      return Equals(other as RangeConstraint);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public bool Equals(RangeConstraint other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The typed getters return zero for inactive cases, so these value checks alone cannot tell
      // an unset minimum from MinInt = 0; the case comparisons further down make that distinction.
      if (MinInt != other.MinInt) return false;
      // Doubles are compared bitwise, so two NaN values with the same bits count as equal, while
      // 0.0 and -0.0 count as different.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MinDouble, other.MinDouble)) return false;
      if (MinInt64 != other.MinInt64) return false;
      if (MinUint64 != other.MinUint64) return false;
      if (MaxInt != other.MaxInt) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MaxDouble, other.MaxDouble)) return false;
      if (MaxInt64 != other.MaxInt64) return false;
      if (MaxUint64 != other.MaxUint64) return false;
      if (DefaultInt != other.DefaultInt) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(DefaultDouble, other.DefaultDouble)) return false;
      if (DefaultInt64 != other.DefaultInt64) return false;
      if (DefaultUint64 != other.DefaultUint64) return false;
      // Needed on top of the value checks: with MinInt = 0 on one side and no minimum on the
      // other, every getter above yields 0 on both, and only this line separates them.
      if (MinCase != other.MinCase) return false;
      if (MaxCase != other.MaxCase) return false;
      if (DefaultCase != other.DefaultCase) return false;
      // The static object Equals treats two null unknown-field sets as equal and a null set
      // against a non-null one as different.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public override int GetHashCode() {
      // Only active cases add their value, and each case enum adds its field number. For example,
      // with only MinInt = 5 set, hash = 1 ^ 5 ^ 1 = 5, since minCase_ contributes 1 and the other
      // cases contribute 0.
      int hash = 1;
      if (HasMinInt) hash ^= MinInt.GetHashCode();
      if (HasMinDouble) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MinDouble);
      if (HasMinInt64) hash ^= MinInt64.GetHashCode();
      if (HasMinUint64) hash ^= MinUint64.GetHashCode();
      if (HasMaxInt) hash ^= MaxInt.GetHashCode();
      if (HasMaxDouble) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MaxDouble);
      if (HasMaxInt64) hash ^= MaxInt64.GetHashCode();
      if (HasMaxUint64) hash ^= MaxUint64.GetHashCode();
      if (HasDefaultInt) hash ^= DefaultInt.GetHashCode();
      if (HasDefaultDouble) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DefaultDouble);
      if (HasDefaultInt64) hash ^= DefaultInt64.GetHashCode();
      if (HasDefaultUint64) hash ^= DefaultUint64.GetHashCode();
      hash ^= (int) minCase_;
      hash ^= (int) maxCase_;
      hash ^= (int) defaultCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public override string ToString() {
      // Yields the JSON diagnostic text, which the DebuggerDisplay attribute on the class shows in
      // the debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void WriteTo(pb::CodedOutputStream output) {
      // Passes through to the buffer-based InternalWriteTo below via the IBufferMessage interface.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (HasMinInt) {
        // Tag 8 is field 1 with wire type 0 (varint): 1 * 8 + 0. Only active cases are written, so
        // an unset group adds no bytes.
        output.WriteRawTag(8);
        output.WriteInt32(MinInt);
      }
      if (HasMinDouble) {
        // Tag 17 is field 2 with wire type 1, the fixed 64-bit encoding that doubles use: 2 * 8 +
        // 1.
        output.WriteRawTag(17);
        output.WriteDouble(MinDouble);
      }
      if (HasMinInt64) {
        output.WriteRawTag(24);
        output.WriteInt64(MinInt64);
      }
      if (HasMinUint64) {
        output.WriteRawTag(32);
        output.WriteUInt64(MinUint64);
      }
      if (HasMaxInt) {
        output.WriteRawTag(80);
        output.WriteInt32(MaxInt);
      }
      if (HasMaxDouble) {
        output.WriteRawTag(89);
        output.WriteDouble(MaxDouble);
      }
      if (HasMaxInt64) {
        output.WriteRawTag(96);
        output.WriteInt64(MaxInt64);
      }
      if (HasMaxUint64) {
        output.WriteRawTag(104);
        output.WriteUInt64(MaxUint64);
      }
      if (HasDefaultInt) {
        // Field 20 varint gives tag 160, which needs two varint bytes: the low seven bits with the
        // continuation bit set (0xA0 = 160), then 1.
        output.WriteRawTag(160, 1);
        output.WriteInt32(DefaultInt);
      }
      if (HasDefaultDouble) {
        output.WriteRawTag(169, 1);
        output.WriteDouble(DefaultDouble);
      }
      if (HasDefaultInt64) {
        output.WriteRawTag(176, 1);
        output.WriteInt64(DefaultInt64);
      }
      if (HasDefaultUint64) {
        output.WriteRawTag(184, 1);
        output.WriteUInt64(DefaultUint64);
      }
      // Unknown fields go after all known fields, so their original position relative to known
      // fields is not kept.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public int CalculateSize() {
      // Must agree byte for byte with InternalWriteTo: each active field adds its tag length plus
      // its payload length.
      int size = 0;
      if (HasMinInt) {
        // One byte covers the tag of any field numbered up to 15. A negative int32 is
        // sign-extended as a varint and takes ten bytes, so MinInt = -1 adds 11 here.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MinInt);
      }
      if (HasMinDouble) {
        // Doubles are always eight fixed bytes plus the one-byte tag, so no size computation is
        // called.
        size += 1 + 8;
      }
      if (HasMinInt64) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(MinInt64);
      }
      if (HasMinUint64) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(MinUint64);
      }
      if (HasMaxInt) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxInt);
      }
      if (HasMaxDouble) {
        size += 1 + 8;
      }
      if (HasMaxInt64) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(MaxInt64);
      }
      if (HasMaxUint64) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(MaxUint64);
      }
      if (HasDefaultInt) {
        // Fields 20 to 23 have tags of 128 or more, which take two varint bytes, as seen in the
        // two-byte WriteRawTag calls.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DefaultInt);
      }
      if (HasDefaultDouble) {
        size += 2 + 8;
      }
      if (HasDefaultInt64) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(DefaultInt64);
      }
      if (HasDefaultUint64) {
        size += 2 + pb::CodedOutputStream.ComputeUInt64Size(DefaultUint64);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void MergeFrom(RangeConstraint other) {
      // Merging from null leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // An active group in the source overwrites this instance's group even if it switches type,
      // so a local MinDouble is replaced by the source's MinInt; a group that is None in the
      // source leaves this instance's group as it was.
      switch (other.MinCase) {
        case MinOneofCase.MinInt:
          MinInt = other.MinInt;
          break;
        case MinOneofCase.MinDouble:
          MinDouble = other.MinDouble;
          break;
        case MinOneofCase.MinInt64:
          MinInt64 = other.MinInt64;
          break;
        case MinOneofCase.MinUint64:
          MinUint64 = other.MinUint64;
          break;
      }

      switch (other.MaxCase) {
        case MaxOneofCase.MaxInt:
          MaxInt = other.MaxInt;
          break;
        case MaxOneofCase.MaxDouble:
          MaxDouble = other.MaxDouble;
          break;
        case MaxOneofCase.MaxInt64:
          MaxInt64 = other.MaxInt64;
          break;
        case MaxOneofCase.MaxUint64:
          MaxUint64 = other.MaxUint64;
          break;
      }

      switch (other.DefaultCase) {
        case DefaultOneofCase.DefaultInt:
          DefaultInt = other.DefaultInt;
          break;
        case DefaultOneofCase.DefaultDouble:
          DefaultDouble = other.DefaultDouble;
          break;
        case DefaultOneofCase.DefaultInt64:
          DefaultInt64 = other.DefaultInt64;
          break;
        case DefaultOneofCase.DefaultUint64:
          DefaultUint64 = other.DefaultUint64;
          break;
      }

      // Combines both unknown-field sets instead of replacing this instance's.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    public void MergeFrom(pb::CodedInputStream input) {
      // Passes through to InternalMergeFrom below via the IBufferMessage interface.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Matching generated names", Scope = "member")]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Parsing merges into the
      // current contents instead of resetting them, and a later field of the same group replaces
      // an earlier one, so the last one read wins.
      while ((tag = input.ReadTag()) != 0) {
      // Each check matches both the field number and the expected wire type; field 1 arriving with
      // another wire type, such as tag 9, is not matched here and falls through to the unknown
      // fields.
      if(tag == 8) {
        MinInt = input.ReadInt32();
        continue;
      }
      if(tag == 17) {
        // Tag 17 selects the fixed 64-bit double for field 2, matching what the writer emits.
        MinDouble = input.ReadDouble();
        continue;
      }
      if(tag == 24) {
        MinInt64 = input.ReadInt64();
        continue;
      }
      if(tag == 32) {
        MinUint64 = input.ReadUInt64();
        continue;
      }
      if(tag == 80) {
        MaxInt = input.ReadInt32();
        continue;
      }
      if(tag == 89) {
        MaxDouble = input.ReadDouble();
        continue;
      }
      if(tag == 96) {
        MaxInt64 = input.ReadInt64();
        continue;
      }
      if(tag == 104) {
        MaxUint64 = input.ReadUInt64();
        continue;
      }
      // ReadTag returns the decoded varint, so the two bytes written as 160, 1 arrive here as the
      // single value 20 * 8 + 0 = 160.
      if(tag == 160) {
        DefaultInt = input.ReadInt32();
        continue;
      }
      if(tag == 169) {
        DefaultDouble = input.ReadDouble();
        continue;
      }
      if(tag == 176) {
        DefaultInt64 = input.ReadInt64();
        continue;
      }
      if(tag == 184) {
        DefaultUint64 = input.ReadUInt64();
        continue;
      }
        // Every tag left unmatched, including known field numbers with an unexpected wire type, is
        // stored as an unknown field and written back out by InternalWriteTo.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
      }
    }
  }

}
#endregion Messages

#endregion Designer generated code
