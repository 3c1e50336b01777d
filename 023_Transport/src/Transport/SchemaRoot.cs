/*
 * Defines the classes Newtonsoft.Json fills from a JSON schema: a root with unit types, languages
 * and colour categories, where each unit holds messages, subunits and fields with per-language
 * titles and enums. The Required settings on these properties make deserialization fail when a key
 * is absent or null. Alongside sit the binary address types. UnitID packs a local number and type
 * into one VarInt, and UnitAddressChain strings UnitIDs under a box and module byte, enumerating
 * as the ID bytes followed by a zero and the unit type. UnitID.Extract reads the IDs of such a
 * chain back from a byte list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using Transport.Parse;
namespace Transport
{
    /// <summary>
    /// These are plain public fields, which Newtonsoft.Json binds like properties; none is marked
    /// required, so a missing key leaves null.
    /// </summary>
    public class SchemaRoot
    {
        public UnitJObject[] unitTypes;
        public List<string> languages;
        public List<CategoryJObject> categories;
    }

    public class CategoryJObject
    {
        /// <summary>
        /// The property is private, but the JsonProperty attribute still lets Newtonsoft.Json fill
        /// it from the "color" key; other code sees only the parsed CatColor.
        /// </summary>
        [JsonProperty("color", Required = Required.Always)]
        private string colorStr { get; set; }

        [JsonProperty(Required = Required.Always)]
        public string name { get; set; }

        [JsonIgnore]
        internal Color CatColor
        {
            get
            {
                // The string is parsed as hex, and an unparseable, empty or over-long string
                // yields Transparent instead of throwing. For example, "FF8000" gives 0xFF8000, so
                // R=255, G=128 and B=0. Bits above the low 24 are masked off, and FromArgb with
                // three channels makes the colour opaque.
                if (!uint.TryParse(colorStr, NumberStyles.HexNumber, null, out uint rgb)) return Color.Transparent;
                return Color.FromArgb((int)((rgb >> 0x10) & 0xFF), (int)((rgb >> 0x08) & 0xFF), (int)((rgb >> 0x00) & 0xFF));
            }
        }

        public override string ToString()
        {
            Color c = CatColor;
            // The decoded channels are printed, so a bad colour string shows as 255 255 255, which
            // is Transparent's RGB.
            return $"{name}: {c.R} {c.G} {c.B}";
        }
    }

    public class UnitJObject
    {
        [JsonProperty(Required = Required.Always)]
        public string name { get; set; }

        public ProtoMessage[] messages { get; set; }

        public TranslationItem[] Title { get; set; }

        public TranslationItem[] Description { get; set; }

        public Subunit[] subUnits { get; set; }

        public string inherits { get; set; }

        [JsonProperty(Required = Required.Always)]
        public int number { get; set; }

        /// <summary>
        /// DisallowNull lets the key be absent, which leaves null, but rejects an explicit JSON
        /// null; software below works the same way, while hardware accepts null.
        /// </summary>
        [JsonProperty(Required = Required.DisallowNull)]
        public int? vNumber { get; set; }

        [JsonProperty(Required = Required.DisallowNull)]
        public bool? software { get; set; }

        public bool? hardware { get; set; }

        public string[] heirs { get; set; }

        public Dictionary<int, string> subUnitNumbers { get; set; }

        public Dictionary<int, string> msgNumbers { get; set; }

        public bool doneProcessUnitTitles { get; set; }

        public string[] allRealHeirs { get; set; }

        public override string ToString()
        {
            return name;
        }
    }

    public class ProtoMessage
    {
        [JsonProperty(Required = Required.Always)]
        public string name { get; set; }

        public Field[] fields { get; set; }

        public TranslationItem[] Title { get; set; }

        public TranslationItem[] Description { get; set; }

        public Dictionary<int, string> parametersNumbers { get; set; }

        public Hardwareid hardwareID { get; set; }

        /// <summary>
        /// Message numbers are read as ulong, while unit and field numbers are int.
        /// </summary>
        [JsonProperty(Required = Required.Always)]
        public ulong number { get; set; }

        public bool rw { get; set; }

        public bool rwAll { get; set; }

        public string comment { get; set; }

        public string format { get; set; }

        public override string ToString()
        {
            return string.Format("{0}: {1}", number, name);
        }
    }

    public class Hardwareid
    {
        public bool typeSN { get; set; }
        public bool SN { get; set; }
    }

    public class ItemCategory
    {
        [JsonProperty(Required = Required.Always)]
        public int value { get; set; }
        [JsonProperty(Required = Required.Always)]
        public string category { get; set; }
    }

    public class Field
    {
        [JsonProperty(Required = Required.Always)]
        public string name { get; set; }

        public TranslationItem[] Title { get; set; }

        public TranslationItem[] Description { get; set; }

        [JsonProperty(Required = Required.Always)]
        public int number { get; set; }

        public int? maxValue { get; set; }
        public string hardwareID { get; set; }

        public string comment { get; set; }
        public string typeSN { get; set; }
        public int? _level { get; set; }
        public bool rw { get; set; }
        public bool? unused { get; set; }
        /// <summary>
        /// The JSON key "enum" fills this array, which holds one value list per language; it may be
        /// absent but not null.
        /// </summary>
        [JsonProperty(PropertyName = "enum", Required = Required.DisallowNull)]
        public TranslationEnum[] Languages { get; set; }
        /// <summary>
        /// The JSON key "categories" maps each value to a category name, with the same
        /// absent-but-not-null rule.
        /// </summary>
        [JsonProperty(PropertyName = "categories", Required = Required.DisallowNull)]
        public ItemCategory[] Categories { get; set; }

        public bool? repeated { get; set; }

        public float? coeff { get; set; }
        public float? shift { get; set; }

        public string measureUnits { get; set; }

        public override string ToString()
        {
            return string.Format("{0}: {1}", number, name);
        }
    }

    public class TranslationEnum
    {
        public string lang { get; set; }

        public TranslationValue[] values { get; set; }

        public override string ToString()
        {
            return string.Format("{0}: '{1}'", lang, string.Join(", ", values.Select(v => v.name)));
        }
    }

    public class TranslationValue
    {
        public string name { get; set; }
        public int value { get; set; }
        public string category { get; set; }

        public override string ToString()
        {
            return $"{value}: '{name}' ({category})";
        }
    }

    public class TranslationItem
    {
        public string lang { get; set; }
        public string name { get; set; }

        public override string ToString()
        {
            return string.Format("{0}: '{1}'", lang, name);
        }
    }

    public class Subunit
    {
        [JsonProperty(Required = Required.Always)]
        public string name { get; set; }

        public TranslationItem[] Title { get; set; }

        public TranslationItem[] Description { get; set; }

        [JsonProperty(Required = Required.Always, PropertyName = "number")]
        public int LocalNumber { get; set; }

        public int qty { get; set; }

        /// <summary>
        /// The property is a non-nullable bool with DisallowNull, so an absent key leaves false and
        /// an explicit null fails deserialization; this holds for all three flags here.
        /// </summary>
        [JsonProperty(Required = Required.DisallowNull, PropertyName = "virtual")]
        public bool IsVirtual { get; set; }

        [JsonProperty(Required = Required.DisallowNull, PropertyName = "software")]
        public bool IsSoftware { get; set; }

        [JsonProperty(Required = Required.DisallowNull, PropertyName = "hardware")]
        public bool IsHardware { get; set; }

        public override string ToString()
        {
            return string.Format("{0} ({1})", name, LocalNumber);
        }
    }

    /// <summary>
    /// The box and module are kept only as fields. Enumeration yields the concatenated VarInt bytes
    /// of each UnitID, then a zero byte, then the unit type.
    /// </summary>
    internal sealed class UnitAddressChain : IEnumerable<byte>
    {
        internal readonly byte Box, Module, UnitType;
        internal readonly UnitID ID;
        internal readonly IReadOnlyList<UnitID> IDChain;
        private readonly IReadOnlyList<byte> _shortChainRaw, _fullChainRaw;

        internal UnitAddressChain(byte box, byte module, IEnumerable<UnitID> idChain, byte unitType)
        {
            Box = box;
            Module = module;
            UnitType = unitType;
            IDChain = idChain.ToList();
            // ID is the last link, or null for a chain with no subunits, as the module factories
            // build.
            ID = IDChain.Count > 0 ? idChain.Last() : null;
            // Each UnitID enumerates as its VarInt bytes, so this list holds the IDs' encodings
            // back to back.
            List<byte> raw = [.. idChain.SelectMany(id => id as IEnumerable<byte>)];
            _shortChainRaw = raw;
            // The zero closes the ID list, matching Extract, which stops at a zero-valued VarInt;
            // the unit type byte follows it.
            raw.Add((byte)0);
            raw.Add(UnitType);
            _fullChainRaw = raw;
        }

        //Является прямым дочерним подчинённым юнитом
        internal bool IsNearestChildOf(UnitAddressChain parent)
        {
            // Unit type is not compared. For example, a parent with IDs [A] and a child with [A,B]
            // match, while [A,B,C] does not because its count is two more.
            return Box == parent.Box
                && Module == parent.Module
                && IDChain.Count == parent.IDChain.Count + 1
                && IDChain.Take(parent.IDChain.Count).SequenceEqual(parent.IDChain);
        }

        /// <summary>
        /// With an empty ID chain, ID is null and the address enumerates as only the zero and
        /// moduleType.
        /// </summary>
        internal static UnitAddressChain CreateModule(byte box, byte module, byte moduleType)
        {
            return new UnitAddressChain(box, module, [], moduleType);
        }

        /// <summary>
        /// This is the same as CreateModule with the box fixed at 0.
        /// </summary>
        internal static UnitAddressChain CreateBroadcastModule(byte module, byte moduleType)
        {
            return new UnitAddressChain(0, module, [], moduleType);
        }

        internal static UnitAddressChain CreateBroadcastBoxBoot()
        {
            // The box is 0, the unit type 0 and there are no IDs; the two boot addresses differ
            // only in the module byte, 255 here and 0 in CreateBroadcastAllBoot.
            return new UnitAddressChain(0, 255, [], 0);
        }

        internal static UnitAddressChain CreateBroadcastAllBoot()
        {
            return new UnitAddressChain(0, 0, [], 0);
        }

        /// <summary>
        /// The IDs are copied into a new list, so this chain is left unchanged. Box and module
        /// carry over and the new type replaces the old, so the result's IsNearestChildOf(this) is
        /// true.
        /// </summary>
        internal UnitAddressChain Expand(byte unitType, UnitID unitId)
        {
            List<UnitID> chain = [.. IDChain];
            chain.Add(unitId);
            return new UnitAddressChain(Box, Module, chain, unitType);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // 0xFF in both bytes prints as *this*; otherwise a 0xFF box or module is left out. For
            // example, box 2, module 3 and IDs (5|1),(0|2) give "Box #2 Module #3 . SubUnits:
            // (5|1).(0|2)".
            if (Box == 0xff && Module == 0xff)
            {
                sb.Append("*this*");
            }
            else
            {
                if (Box != 0xff) sb.AppendFormat("Box #{0} ", Box);
                if (Module != 0xff) sb.AppendFormat("Module #{0} ", Module);
            }

            if (IDChain.Count > 0)
            {
                sb.Append(". SubUnits: ");
                sb.Append(string.Join(".", IDChain.Select(id => id.ToString())));
            }

            return sb.ToString();
        }

        public IEnumerator<byte> GetEnumerator()
        {
            // Box and module are not part of the enumerated bytes.
            return _fullChainRaw.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// A VarInt value is split into LocalNumber and LocalType by interleaved bit groups, and
    /// equality, hashing and enumeration all go through the stored VarInt.
    /// </summary>
    internal sealed class UnitID : IEnumerable<byte>
    {
        internal readonly uint LocalNumber, LocalType;
        internal readonly VarInt VarIntID;

        internal UnitID(VarInt varintId)
        {
            if (varintId == null) throw new ArgumentNullException("ID varint is null!");

            // Value bits 0–3, 8–15 and 20–31 become number bits 0–3, 4–11 and 12–23, while bits
            // 4–7, 16–19 and 32–47 become type bits 0–3, 4–7 and 8–23. Bits from 48 up feed
            // neither value.
            LocalNumber = (uint)(varintId.Digital & 0x0F);
            LocalNumber |= (uint)((varintId.Digital >> 0x08) & 0x00FF) << 0x04;
            LocalNumber |= (uint)((varintId.Digital >> 0x14) & 0x0FFF) << 0x0C;

            LocalType = (uint)((varintId.Digital >> 0x04) & 0x0F);
            LocalType |= (uint)((varintId.Digital >> 0x10) & 0x0F) << 0x04;
            LocalType |= (uint)((varintId.Digital >> 0x20) & 0xFFFF) << 0x08;

            VarIntID = varintId;
        }

        internal UnitID(ulong digital)
        {
            // The split matches the VarInt constructor, applied to a raw value that is then
            // wrapped in a new VarInt; unlike that constructor, there is no null case here.
            LocalNumber = (uint)(digital & 0x0F);
            LocalNumber |= (uint)((digital >> 0x08) & 0x00FF) << 0x04;
            LocalNumber |= (uint)((digital >> 0x14) & 0x0FFF) << 0x0C;

            LocalType = (uint)((digital >> 0x04) & 0x0F);
            LocalType |= (uint)((digital >> 0x10) & 0x0F) << 0x04;
            LocalType |= (uint)((digital >> 0x20) & 0xFFFF) << 0x08;

            VarIntID = new VarInt(digital);
        }

        internal UnitID(uint localNumber, uint localType)
        {
            LocalNumber = localNumber;
            LocalType = localType;
            // This is the inverse of the split. Number 0x123 and type 0x45 give 0x3 | 0x50 |
            // 0x1200 | 0x40000 = 0x41253, which the ulong constructor splits back into the same
            // pair. Number and type bits above 23 are dropped.
            VarIntID = new VarInt(
                (ulong)(localNumber & 0x0F) | ((ulong)(LocalType & 0x0F) << 0x04) |
                ((ulong)((localNumber >> 0x04) & 0xFF) << 0x08) | ((ulong)((LocalType >> 0x04) & 0x0F) << 0x10) |
                ((ulong)((localNumber >> 0x0C) & 0x0FFF) << 0x14) | ((ulong)((LocalType >> 0x08) & 0xFFFF) << 0x20)
            );
        }

        internal static List<UnitID> Extract(List<byte> dataWithChain, ref int index)
        {
            List<UnitID> chain = new List<UnitID>();
            VarInt curr;

            // The loop runs until a VarInt parses to zero or parsing fails, so input starting with
            // a zero value yields an empty list. index is passed by ref, so the caller sees how
            // far TryParse advanced.
            while (VarInt.TryParse(dataWithChain, ref index, out curr) && curr.Digital != 0)
            {
                chain.Add(new UnitID(curr));
            }

            return chain;
        }

        public override bool Equals(object obj)
        {
            // Equality compares the encoded VarInts, not the decoded pair, and GetHashCode uses
            // the same VarInt, so the two stay consistent for hashed collections.
            return obj is UnitID && (obj as UnitID).VarIntID.Equals(VarIntID);
        }

        public override int GetHashCode()
        {
            return VarIntID.GetHashCode();
        }

        public override string ToString()
        {
            // The type comes first, so number 1 with type 5 prints as (5|1).
            return string.Format("({0}|{1})", LocalType, LocalNumber);
        }

        public IEnumerator<byte> GetEnumerator()
        {
            return VarIntID.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return VarIntID.GetEnumerator();
        }
    }
}
