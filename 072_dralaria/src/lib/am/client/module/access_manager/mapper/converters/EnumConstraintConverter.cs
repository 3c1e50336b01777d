/*
 * Translates enumeration constraints and their items between the meta DTO form and the Ixraren.Am
 * form. The meta form holds the default and the item values as plain objects, while the Ixraren.Am
 * form stores them in typed oneof fields. Going out, a type switch picks the field from the
 * runtime type: small integers widen to Int32, float widens to double, and JsonElement values are
 * sorted by their JSON kind. Coming back, whichever oneof case is set is boxed back into an
 * object. Item arrays are converted through context.Mapper.
 */
using System;
using System.Text.Json;
using dralaria.primitives.dto.meta;
using AutoMapper;
using EnumConstraint = Ixraren.Am.EnumerationConstraints;
using EnumConstraintItem = Ixraren.Am.EnumerationConstraintsItem;
using Item = dralaria.primitives.dto.meta.EnumerationItem;

namespace dralaria.lib.am.client.module.access_manager.mapper.converters;

public class EnumConstraintConverter : ITypeConverter<EnumerationConstraint, EnumConstraint>,
  ITypeConverter<EnumConstraint, EnumerationConstraint>
  ,ITypeConverter<Item, EnumConstraintItem>
  ,ITypeConverter<EnumConstraintItem, Item>
{
  public EnumConstraint Convert(EnumerationConstraint source, EnumConstraint destination,
    ResolutionContext context)
  {
    var res = new EnumConstraint();
    // An unlisted type or null sets no default, so DefaultCase stays unset, and the reverse
    // conversion then produces an empty string.
    switch(source.Default)
    {
      case byte @byte:
        res.DefaultInt32 = @byte;
        break;
      case short @short:
        res.DefaultInt32 = @short;
        break;
      case ushort @ushort:
        res.DefaultInt32 = @ushort;
        break;
      case int @int:
        res.DefaultInt32 = @int;
        break;
      case long @long:
        res.DefaultInt64 = @long;
        break;
      case ulong @ulong:
        res.DefaultUint64 = @ulong;
        break;
      case float @float:
        res.DefaultDouble = @float;
        break;
      case double @double:
        res.DefaultDouble = @double;
        break;
      case bool @bool:
        res.DefaultBool = @bool;
        break;
      case string @string:
        res.DefaultString = @string;
        break;
      case JsonElement json:
        fillJsonValue(json, ref res);
        break;
      default:
        break;
    }

    // The items are mapped to an array and appended to the repeated Items collection, which starts
    // empty on the freshly created message.
    var items = context.Mapper.Map<EnumConstraintItem[]>(source.Items);
    res.Items.AddRange(items);
    return res;
  }

  public EnumerationConstraint Convert(EnumConstraint source, EnumerationConstraint destination,
    ResolutionContext context)
  {
    var items = context.Mapper.Map<Item[]>(source.Items);
    // Each case is cast or boxed to object so the switch has a single result type. For example,
    // DefaultInt64 = 5 yields a boxed long 5, and an unset case yields an empty string, not null.
    var op = source.DefaultCase switch
    {
      EnumConstraint.DefaultOneofCase.DefaultString => (object)source.DefaultString,
      EnumConstraint.DefaultOneofCase.DefaultInt32 => source.DefaultInt32,
      EnumConstraint.DefaultOneofCase.DefaultDouble => source.DefaultDouble,
      EnumConstraint.DefaultOneofCase.DefaultBool => source.DefaultBool,
      EnumConstraint.DefaultOneofCase.DefaultInt64 => source.DefaultInt64,
      EnumConstraint.DefaultOneofCase.DefaultUint64 => source.DefaultUint64,
      _ => "",
    };
    return new EnumerationConstraint(items, op);
  }

  public EnumConstraintItem Convert(Item source, EnumConstraintItem destination, ResolutionContext context)
  {
    var ecItem = new EnumConstraintItem() { Name = source.Name };
    // There is no default arm, so an unlisted type or null leaves the value oneof unset and only
    // Name is copied.
    switch(source.Value)
    {
      case byte @byte:
        ecItem.ValueInt32 = @byte;
        break;
      case short @short:
        ecItem.ValueInt32 = @short;
        break;
      case ushort @ushort:
        ecItem.ValueInt32 = @ushort;
        break;
      case int @int:
        ecItem.ValueInt32 = @int;
        break;
      case long @long:
        ecItem.ValueInt64 = @long;
        break;
      case ulong @ulong:
        ecItem.ValueUint64 = @ulong;
        break;
      case float @float:
        ecItem.ValueDouble = @float;
        break;
      case double @double:
        ecItem.ValueDouble = @double;
        break;
      case bool @bool:
        ecItem.ValueBool = @bool;
        break;
      case string str:
        ecItem.ValueString = str;
        break;
      case JsonElement json:
        fillJsonValue(json, ref ecItem);
        break;
    }

    return ecItem;
  }

  public Item Convert(EnumConstraintItem source, Item destination, ResolutionContext context)
  {
    // Mirrors the default switch above, so an item with no value set comes back with an empty
    // string as its value.
    var op = source.ValueCase switch
    {
      EnumConstraintItem.ValueOneofCase.ValueString => (object)source.ValueString,
      EnumConstraintItem.ValueOneofCase.ValueInt32 => source.ValueInt32,
      EnumConstraintItem.ValueOneofCase.ValueDouble => source.ValueDouble,
      EnumConstraintItem.ValueOneofCase.ValueBool => source.ValueBool,
      EnumConstraintItem.ValueOneofCase.ValueInt64 => source.ValueInt64,
      EnumConstraintItem.ValueOneofCase.ValueUint64 => source.ValueUint64,
      _ => "",
    };
    return new Item(source.Name, op);
  }

  /// <summary>
  /// Tries the narrowest integer first. 42 fits Int32. 3000000000 fails Int32 and lands in Int64.
  /// 10000000000000000000 exceeds long and lands in UInt64. 1.5 fails every integer read and
  /// becomes a double.
  /// </summary>
  static void fillJsonValue(JsonElement el, ref EnumConstraint enConst)
  {
    switch(el.ValueKind)
    {
      case JsonValueKind.Number:
        if(el.TryGetInt32(out int iv))
          enConst.DefaultInt32 = iv;
        else if(el.TryGetInt64(out long lv))
          enConst.DefaultInt64 = lv;
        else if(el.TryGetUInt64(out ulong luv))
          enConst.DefaultUint64 = luv;
        else if(el.TryGetDouble(out double dv))
          enConst.DefaultDouble = dv;
        break;
      case JsonValueKind.True:
      case JsonValueKind.False:
        enConst.DefaultBool = el.GetBoolean();
        break;
      // Any other kind goes to GetString, which returns null for Null, returns the text for
      // String, and throws InvalidOperationException for arrays, objects and other kinds.
      default:
        enConst.DefaultString = el.GetString();
        break;
    }
  }

  /// <summary>
  /// The item counterpart of the method above; it writes the Value fields in the same order: Int32,
  /// Int64, UInt64, then double.
  /// </summary>
  static void fillJsonValue(JsonElement el, ref EnumConstraintItem enConst)
  {
    switch(el.ValueKind)
    {
      case JsonValueKind.Number:
        if(el.TryGetInt32(out int iv))
          enConst.ValueInt32 = iv;
        else if(el.TryGetInt64(out long lv))
          enConst.ValueInt64 = lv;
        else if(el.TryGetUInt64(out ulong luv))
          enConst.ValueUint64 = luv;
        else if(el.TryGetDouble(out double dv))
          enConst.ValueDouble = dv;
        break;
      case JsonValueKind.True:
      case JsonValueKind.False:
        enConst.ValueBool = el.GetBoolean();
        break;
      default:
        enConst.ValueString = el.GetString();
        break;
    }
  }


}
