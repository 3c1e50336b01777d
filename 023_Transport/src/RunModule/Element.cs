/*
 * Turns the panel's JSON configuration into a tree of elements, each tied to a core type string by
 * its type path, the chain of type names from "_System" down to the unit. TryCreate extends the
 * parent's path with a sub-unit's type name and looks the core type up in one static table. The
 * constructor then derives the unit's address chain from the parent's. CreateName builds display
 * names by walking up through the parents' ToString, and for link types resolves the linked unit
 * through a map of address chains to elements. The static Options must be set before any name is
 * built, ToString included.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using dralaria.driver.rbcr.services;
using SharpUtils.Synchronization;
using Transport;

namespace RunModule
{
    /// <summary>
    /// One configured unit in the tree; besides its sub-unit it keeps its type path and parent,
    /// which the constructor, TryCreate and CreateName all read.
    /// </summary>
    internal class Element
    {
        /// <summary>
        /// Root path that every table key starts from; shared with RootElement so that the root's
        /// path equals the table's first key.
        /// </summary>
        protected readonly static TypePath _systemTypePath = new TypePath("_System");

        /// <summary>
        /// Every type path that may appear, with its core type. A path missing here makes TryCreate
        /// fail, and the type tree is built only from these keys, so a new unit type needs its
        /// whole path added, parents included, or the tree will not reach it.
        /// </summary>
        private readonly static IReadOnlyDictionary<TypePath, string> _coreTypeSync = new Dictionary<TypePath, string>
        {
            { _systemTypePath, "AX_RBCR_CHANNEL"},

            { new TypePath("_System", "_Box"), "AX_RBCR_PPK"},
            { new TypePath("_System", "_Box", "RingUPSmodule"), "AX_RBCR_RING_MODULE"},
            { new TypePath("_System", "_Box", "RingUPSmodule", "Logger"), "AX_RBCR_LOGGER"},
            { new TypePath("_System", "_Box", "RingUPSmodule", "Ring"), "AX_RBCR_RING"},
            { new TypePath("_System", "_Box", "RingUPSmodule", "FireArea"), "AX_RBCR_FIRE_AREA"},
            { new TypePath("_System", "_Box", "RingUPSmodule", "FireAreaExt"), "AX_RBCR_FIRE_AREA_EXT"},
            { new TypePath("_System", "_Box", "RingUPSmodule", "FireMCPLink"), "AX_RBCR_FIRE_MCP_LINK"},
            { new TypePath("_System", "_Box", "RingUPSmodule", "FireSensorLink"), "AX_RBCR_FIRE_SENSOR_LINK"},
            { new TypePath("_System", "_Box", "RingUPSmodule", "FaultInputLink"), "AX_RBCR_FAULT_INPUT_LINK"},
            { new TypePath("_System", "_Box", "RingUPSmodule", "TechInputLink"), "AX_RBCR_TECH_INPUT_LINK"},
            { new TypePath("_System", "_Box", "RingUPSmodule", "ResetInputLink"), "AX_RBCR_RESET_INPUT_LINK"},
            { new TypePath("_System", "_Box", "RingUPSmodule", "AnnunciatorLink"), "AX_RBCR_ANNUNCIATOR_LINK"},
            { new TypePath("_System", "_Box", "RingUPSmodule", "DirectionLink"), "AX_RBCR_DIRECTION_LINK"},
            { new TypePath("_System", "_Box", "RingUPSmodule", "RelayLink"), "AX_RBCR_RELAY_LINK"},
            { new TypePath("_System", "_Box", "RingUPSmodule", "RelayLinkExt"), "AX_RBCR_RELAY_LINK_EXT"},

            { new TypePath("_System", "_Box", "RingUPSmodule", "UPS"), "AX_RBCR_UPS"},
            { new TypePath("_System", "_Box", "RingUPSmodule", "UPS", "Battery"), "AX_RBCR_UPS_BATTERY"},
            { new TypePath("_System", "_Box", "RingUPSmodule", "UPS", "Power"), "AX_RBCR_UPS_POWER"},

            { new TypePath("_System", "_Box","OutModule"), "AX_RBCR_OUT_MODULE"},
            { new TypePath("_System", "_Box","OutModule", "Out"), "AX_RBCR_OUT_OUTPUT"},
            { new TypePath("_System", "_Box","OutModule", "Tamper"), "AX_RBCR_OUT_TAMPER"},
            { new TypePath("_System", "_Box","OutModule", "BISM"), "AX_RBCR_OUT_BISM"},
            { new TypePath("_System", "_Box","OutModule", "BISM", "BISM1"), "AX_RBCR_OUT_BISM_BISM1"},
            { new TypePath("_System", "_Box","OutModule", "BISM", "BISM1", "LED"), "AX_RBCR_OUT_BISM_BISM1_LED"},
            { new TypePath("_System", "_Box","OutModule", "BISM", "LED"), "AX_RBCR_OUT_BISM_LED"},
            { new TypePath("_System", "_Box","OutModule", "BISM2"), "AX_RBCR_OUT_BISM2"},
            { new TypePath("_System", "_Box","OutModule", "BISM2", "BISM1"), "AX_RBCR_OUT_BISM2_BISM1"},
            { new TypePath("_System", "_Box","OutModule", "BISM2", "BISM1", "LED"), "AX_RBCR_OUT_BISM2_BISM1_LED"},
            { new TypePath("_System", "_Box","OutModule", "BISM2", "Direction"), "AX_RBCR_OUT_BISM2_DIR"},
            { new TypePath("_System", "_Box","OutModule", "BISM3"), "AX_RBCR_OUT_BISM3"},
            { new TypePath("_System", "_Box","OutModule", "BISM3", "BISM1"), "AX_RBCR_OUT_BISM3_BISM1"},
            { new TypePath("_System", "_Box","OutModule", "BISM3", "BISM1", "LED"), "AX_RBCR_OUT_BISM3_BISM1_LED"},

            { new TypePath("_System", "_Box","AL2module"), "AX_RBCR_AL_MODULE"},
            { new TypePath("_System", "_Box","AL2module", "AL"), "AX_RBCR_AL_AL"},

            { new TypePath("_System", "_Box","AL2module", "AL", "AMK"), "AX_RBCR_AL_AMK"},
            { new TypePath("_System", "_Box","AL2module", "AL", "AR1"), "AX_RBCR_AL_AR1"},
            { new TypePath("_System", "_Box","AL2module", "AL", "AR5"), "AX_RBCR_AL_AR5"},
            { new TypePath("_System", "_Box","AL2module", "AL", "AR5", "Tamper"), "AX_RBCR_AL_AR5_TAMPER"},
            { new TypePath("_System", "_Box","AL2module", "AL", "AR5", "Isolator"), "AX_RBCR_AL_AR5_ISO"},
            { new TypePath("_System", "_Box","AL2module", "AL", "AR5", "ARminiIn"), "AX_RBCR_AL_AR5_IN"},
            { new TypePath("_System", "_Box","AL2module", "AL", "AR5", "ARminiIn", "ARminiIn2"), "AX_RBCR_AL_AR5_IN_SENS"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ARmini"), "AX_RBCR_AL_ARMINI"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ARmini", "ARminiIn"), "AX_RBCR_AL_ARMINI_IN"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ARmini", "ARminiIn", "ARminiIn2"), "AX_RBCR_AL_ARMINI_IN_SENS"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ATI"), "AX_RBCR_AL_ATI"},
            { new TypePath("_System", "_Box","AL2module", "AL", "AxDPI"), "AX_RBCR_AL_AXDPI"},
            { new TypePath("_System", "_Box","AL2module", "AL", "IR"), "AX_RBCR_AL_IR"},
            { new TypePath("_System", "_Box","AL2module", "AL", "IR", "Tamper"), "AX_RBCR_AL_IR_TAMPER"},
            { new TypePath("_System", "_Box","AL2module", "AL", "IR", "Isolator"), "AX_RBCR_AL_IR_ISO"},

            { new TypePath("_System", "_Box","AL2module", "AL", "ISM1"), "AX_RBCR_AL_ISM1"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM1", "Tamper"), "AX_RBCR_AL_ISM1_TAMPER"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM1", "Isolator"), "AX_RBCR_AL_ISM1_ISO"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM1", "Relay"), "AX_RBCR_AL_ISM1_RELAY"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM1", "ARminiIn"), "AX_RBCR_AL_ISM1_IN"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM1", "ARminiIn", "ARminiIn2"), "AX_RBCR_AL_ISM1_IN_SENS"},

            { new TypePath("_System", "_Box","AL2module", "AL", "ISM2"), "AX_RBCR_AL_ISM2"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM2", "Tamper"), "AX_RBCR_AL_ISM2_TAMPER"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM2", "Isolator"), "AX_RBCR_AL_ISM2_ISO"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM2", "Relay"), "AX_RBCR_AL_ISM2_RELAY"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM2", "ARminiIn"), "AX_RBCR_AL_ISM2_IN"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM2", "ARminiIn", "ARminiIn2"), "AX_RBCR_AL_ISM2_IN_SENS"},

            { new TypePath("_System", "_Box","AL2module", "AL", "ISM4"), "AX_RBCR_AL_ISM4"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM4", "Tamper"), "AX_RBCR_AL_ISM4_TAMPER"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM4", "Isolator"), "AX_RBCR_AL_ISM4_ISO"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM4", "RelayIsm4"), "AX_RBCR_AL_ISM4_RELAY"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM4", "ARminiIn"), "AX_RBCR_AL_ISM4_IN"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM4", "ARminiIn", "ARminiIn2"), "AX_RBCR_AL_ISM4_IN_SENS"},

            { new TypePath("_System", "_Box","AL2module", "AL", "ISM5"), "AX_RBCR_AL_ISM5"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM5", "Tamper"), "AX_RBCR_AL_ISM5_TAMPER"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM5", "RelayIsm5"), "AX_RBCR_AL_ISM5_RELAY"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM5", "ARminiIn"), "AX_RBCR_AL_ISM5_IN"},
            { new TypePath("_System", "_Box","AL2module", "AL", "ISM5", "ARminiIn", "ARminiIn2"), "AX_RBCR_AL_ISM5_IN_SENS"},

            { new TypePath("_System", "_Box","AL2module", "AL", "MKZ"), "AX_RBCR_AL_MKZ"},
            { new TypePath("_System", "_Box","AL2module", "AL", "MKZ", "Tamper"), "AX_RBCR_AL_MKZ_TAMPER"},
            { new TypePath("_System", "_Box","AL2module", "AL", "MKZ", "Isolator"), "AX_RBCR_AL_MKZ_ISO"},
            { new TypePath("_System", "_Box","AL2module", "AL", "OSZ"), "AX_RBCR_AL_OSZ"}
        };

        protected readonly JSonObjects.SubUnit _subUnit;

        private readonly TypePath _typePath;
        private readonly Element _parent;

        /// <summary>
        /// Core type from the table; CreateName and GetMarker switch on it.
        /// </summary>
        internal readonly String CoreType;

        /// <summary>
        /// Null for the root and box levels (paths shorter than three segments); set for modules
        /// and everything under them.
        /// </summary>
        internal readonly UnitAddressChain AddressChain;
        /// <summary>
        /// Shared by every element; CreateName reads UseNamesOnReading from it, so it has to be
        /// assigned before any name is built.
        /// </summary>
        internal static RBCROptions Options { get; set; }

        /// <summary>
        /// Matches on the last path segment only, so a name used under several parents returns each
        /// of their core types; "LED" gives the four LED types under the BISM branches. An unknown
        /// name gives an empty list, and the order follows dictionary enumeration.
        /// </summary>
        internal static List<String> GetCoreTypesBySchemaName(string schemaName)
        {
            var list = _coreTypeSync
                .Where(p => p.Key.EndsWith(schemaName))
                .Select(p => p.Value);

            return list.ToList();
        }

        /// <summary>
        /// The core types as the tree the panel's configuration is synchronized along: under each
        /// path, the paths one segment longer.
        /// </summary>
        internal static TypeTreeElement CreateTypeTree() => createTypeTree(_systemTypePath);

        /// <summary>
        /// Recursive: children are the keys exactly one segment longer whose joined text begins
        /// with this path and a backslash, so _System\_Box gets RingUPSmodule, OutModule and
        /// AL2module. The length test keeps deeper descendants from being listed as direct
        /// children.
        /// </summary>
        private static TypeTreeElement createTypeTree(TypePath path) => new TypeTreeElement(_coreTypeSync[path], _coreTypeSync.Keys
            .Where(p => p.Length == path.Length + 1 && p.ToString().StartsWith(path + "\\"))
            .Select(createTypeTree).ToArray());

        /// <summary>
        /// Only the unit number is exported, under "rbc_id".
        /// </summary>
        internal IReadOnlyDictionary<string, object> CreateProps()
        {
            var result = new Dictionary<string, object>
            {
                { "rbc_id", _subUnit.Number }
            };
            return result;
        }

        /// <summary>
        /// Maps each direct sub-unit's TypeSubNumber to that sub-unit's own sub-units; two direct
        /// sub-units with the same TypeSubNumber make ToDictionary throw.
        /// </summary>
        internal Dictionary<int, JSonObjects.SubUnit[]> Children => _subUnit.SubUnits
            .ToDictionary(k => k.TypeSubNumber, v => v.SubUnits);

        /// <summary>
        /// Matches by unit number alone, not by type or position in the tree.
        /// </summary>
        internal bool LogicEquals(RubiconTreeBase obj)
        {
            return _subUnit.Number == obj.Number;
        }

        /// <summary>
        /// Protected, so elements come from TryCreate or RootElement, which resolve the core type
        /// first.
        /// </summary>
        protected Element(JSonObjects.SubUnit subUnit, int subTypeNumber, String coreType, TypePath typePath, Element parent)
        {
            CoreType = coreType;
            _subUnit = subUnit;
            _typePath = typePath;
            _parent = parent;

            // Paths of length 1 and 2 are the "_System" root and a box; they carry no address.
            if (typePath.Length < 3)
            {
                AddressChain = null;
            }
            else if (typePath.Length == 3)
            {
                // A module (path length 3, such as _System\_Box\RingUPSmodule) starts a new chain
                // from the box's number, its own number and its type number; values above 255 keep
                // only their low byte in an unchecked build.
                AddressChain = UnitAddressChain.CreateModule(
                    (byte)parent._subUnit.Number, (byte)_subUnit.Number, (byte)_subUnit.TypeNumber);
            }
            else
            {
                // Deeper units extend the parent's chain, which exists because the parent's path
                // has at least three segments; the sub-type number passed in goes into the new
                // UnitID.
                AddressChain = parent.AddressChain.Expand((byte)_subUnit.TypeNumber, new UnitID(_subUnit.Number, (uint)subTypeNumber));
            }
        }

        /// <summary>
        /// Reports failure through error instead of throwing, with messages starting "rbcr: cfg:".
        /// A root cannot be made here, since a parent is required.
        /// </summary>
        internal static bool TryCreate(JSonObjects.SubUnit subUnit, int subTypeNumber, Element parent, out Element element, out String error)
        {
            element = null;
            error = null;

            if (parent == null)
            {
                error = $"rbcr: cfg: Bad parent for type: {subUnit.TypeName}";
                return false;
            }

            // The child's path is the parent's plus its TypeName, e.g. _System\_Box\AL2module plus
            // "AL".
            var typePath = parent._typePath.Expand(subUnit.TypeName);
            // A type name the table does not know under this parent fails even if it is valid
            // elsewhere, such as "Relay" under ISM4, whose entry is "RelayIsm4".
            if (!_coreTypeSync.TryGetValue(typePath, out String coreType))
            {
                error = $"rbcr: cfg: Bad path for type: {typePath}";
                return false;
            }

            element = new Element(subUnit, subTypeNumber, coreType, typePath, parent);
            return true;
        }

        /// <summary>
        /// Type path compared by value, so it can serve as a dictionary key.
        /// </summary>
        sealed protected class TypePath
        {
            private readonly string _tempFullPathStr;
            private readonly IReadOnlyList<String> _path;

            /// <summary>
            /// Number of segments; the constructor uses it to tell root, box, module and deeper
            /// units apart.
            /// </summary>
            internal int Length
            {
                get
                {
                    return _path.Count();
                }
            }
            /// <summary>
            /// Keeps the array as given and precomputes the backslash-joined text used for hashing
            /// and ToString.
            /// </summary>
            internal TypePath(params String[] path)
            {
                _path = path;
                _tempFullPathStr = string.Join("\\", path);
            }

            /// <summary>
            /// Returns a new path and leaves this one unchanged, which the shared static keys rely
            /// on.
            /// </summary>
            internal TypePath Expand(String nextType)
            {
                var path = _path.ToList();
                path.Add(nextType);
                return new TypePath(path.ToArray());
            }

            public override bool Equals(object obj)
            {
                // Reference check first; == is reference equality here, as TypePath defines no
                // operator.
                if (this == obj)
                {
                    return true;
                }
                var other = obj as TypePath;
                if (other == null)
                {
                    return false;
                }
                // Segment by segment, so equality agrees with the hash: equal segments join to
                // equal strings.
                return _path.SequenceEqual(other._path);
            }

            /// <summary>
            /// Compares the last segment exactly, case included.
            /// </summary>
            internal bool EndsWith(string name)
            {
                return _path.Last() == name;
            }

            public override int GetHashCode()
            {
                return _tempFullPathStr.GetHashCode();
            }

            public override string ToString()
            {
                return _tempFullPathStr;
            }
        }

        /// <summary>
        /// Gives fire-sensor links a marker chosen by the last byte of LinkedUnitID; every other
        /// type, or an empty LinkedUnitID, gives an empty string.
        /// </summary>
        public String GetMarker()
        {
            if (CoreType == "AX_RBCR_FIRE_SENSOR_LINK" && !string.IsNullOrEmpty(_subUnit.Configuration.LinkedUnitID))
            {
                // The last two characters are parsed as hex: an ID ending in "1B" yields 27 and
                // "rbcr_hd", any other ending "rbcr_fsl". A non-hex ending makes byte.Parse throw.
                if (byte.Parse(_subUnit.Configuration.LinkedUnitID.Substring(_subUnit.Configuration.LinkedUnitID.Length - 2, 2), System.Globalization.NumberStyles.HexNumber) == 27)
                    return "rbcr_hd";
                else
                    return "rbcr_fsl";
            }
            return string.Empty;
        }

        /// <summary>
        /// chainSync is consulted only for link types; assignedId only for the configured-name
        /// branch, and it is passed on when naming a linked unit.
        /// </summary>
        public String CreateName(Dictionary<UnitAddressChain, Element> chainSync, string assignedId)
        {
            // A configured name is used only when the option is on and both the unit name and
            // assignedId are given; the result is the name, a space and the id. Ancestors named
            // through ToString get an empty assignedId, so they always fall back to the generated
            // names below.
            if (Options.UseNamesOnReading && _subUnit.Configuration != null && !string.IsNullOrWhiteSpace(_subUnit.Configuration.UnitName) && !string.IsNullOrEmpty(assignedId))
            {
                return $"{_subUnit.Configuration.UnitName} {assignedId}";
            }

            // Generated names build on ancestors' names through ToString. Core types with no case
            // here, such as AX_RBCR_CHANNEL, give an empty string.
            switch (CoreType)
            {
                // With unit number 1 this gives "ППК1", the base that module and deeper names
                // start from.
                case "AX_RBCR_PPK": return $"ППК{_subUnit.Number}";

                // Module names append to the box name, e.g. "ППК1. Области".
                case "AX_RBCR_RING_MODULE": return $"{_parent.ToString()}. Области";
                case "AX_RBCR_AL_MODULE": return $"{_parent.ToString()}. Адресные шлейфы";
                case "AX_RBCR_OUT_MODULE": return $"{_parent.ToString()}. Выходы";

                // These skip the module level and use the box name: fire area 3 under the ring
                // module of box 1 becomes "ППК1. Область пожарная 3".
                case "AX_RBCR_FIRE_AREA": return $"{_parent._parent.ToString()}. Область пожарная {_subUnit.Number}";
                case "AX_RBCR_FIRE_AREA_EXT": return $"{_parent._parent.ToString()}. Область пожаротушения {_subUnit.Number}";
                case "AX_RBCR_AL_AL": return $"{_parent._parent.ToString()}. АШ{_subUnit.Number}";
                case "AX_RBCR_LOGGER": return $"{_parent._parent.ToString()}. Журнал";
                case "AX_RBCR_RING": return $"{_parent._parent.ToString()}. Кольцо";
                case "AX_RBCR_UPS": return $"{_parent._parent.ToString()}. УПС";
                // Battery and power hang under the UPS, whose name already holds the box: "ППК1.
                // УПС. Батарея".
                case "AX_RBCR_UPS_BATTERY": return $"{_parent.ToString()}. Батарея";
                case "AX_RBCR_UPS_POWER": return $"{_parent.ToString()}. Сеть";
                case "AX_RBCR_OUT_OUTPUT": return $"{_parent._parent.ToString()}. Выход{_subUnit.Number}";
                case "AX_RBCR_OUT_TAMPER": return $"{_parent._parent.ToString()}. Тампер";

                // Loop devices append their number padded to three digits: AxDPI 7 on loop 2 of
                // box 1 becomes "ППК1. АШ2.007 (АхДПИ)".
                case "AX_RBCR_AL_AXDPI": return $"{_parent.ToString()}.{_subUnit.Number:D3} (АхДПИ)";
                case "AX_RBCR_AL_ARMINI": return $"{_parent.ToString()}.{_subUnit.Number:D3} (АрМини)";
                case "AX_RBCR_AL_ISM1": return $"{_parent.ToString()}.{_subUnit.Number:D3} (ИСМ1)";
                case "AX_RBCR_AL_ISM2": return $"{_parent.ToString()}.{_subUnit.Number:D3} (ИСМ2)";
                case "AX_RBCR_AL_ISM4": return $"{_parent.ToString()}.{_subUnit.Number:D3} (ИСМ4)";
                case "AX_RBCR_AL_ISM5": return $"{_parent.ToString()}.{_subUnit.Number:D3} (ИСМ5)";
                case "AX_RBCR_AL_ATI": return $"{_parent.ToString()}.{_subUnit.Number:D3} (АТИ)";
                case "AX_RBCR_AL_OSZ": return $"{_parent.ToString()}.{_subUnit.Number:D3} (ОСЗ)";
                case "AX_RBCR_AL_MKZ": return $"{_parent.ToString()}.{_subUnit.Number:D3} (МКЗ)";
                case "AX_RBCR_AL_IR": return $"{_parent.ToString()}.{_subUnit.Number:D3} (ИР)";
                case "AX_RBCR_AL_AMK": return $"{_parent.ToString()}.{_subUnit.Number:D3} (АМК)";
                case "AX_RBCR_AL_AR1": return $"{_parent.ToString()}.{_subUnit.Number:D3} (АР1)";
                case "AX_RBCR_AL_AR5": return $"{_parent.ToString()}.{_subUnit.Number:D3} (АР5)";

                // Relays, inputs, isolators, tampers and sensors take their device's name as
                // prefix, e.g. "ППК1. АШ2.007 (ИСМ1). Реле1".
                case "AX_RBCR_AL_ISM1_RELAY":
                case "AX_RBCR_AL_ISM2_RELAY":
                case "AX_RBCR_AL_ISM4_RELAY":
                case "AX_RBCR_AL_ISM5_RELAY": return $"{_parent.ToString()}. Реле{_subUnit.Number}";

                case "AX_RBCR_AL_AR5_IN":
                case "AX_RBCR_AL_ISM1_IN":
                case "AX_RBCR_AL_ISM2_IN":
                case "AX_RBCR_AL_ISM4_IN":
                case "AX_RBCR_AL_ISM5_IN":
                case "AX_RBCR_AL_ARMINI_IN": return $"{_parent.ToString()}. Вход{_subUnit.Number}";

                case "AX_RBCR_AL_ISM1_ISO":
                case "AX_RBCR_AL_ISM2_ISO":
                case "AX_RBCR_AL_ISM4_ISO":
                case "AX_RBCR_AL_IR_ISO":
                case "AX_RBCR_AL_MKZ_ISO":
                case "AX_RBCR_AL_AR5_ISO": return $"{_parent.ToString()}. Изолятор";

                case "AX_RBCR_AL_MKZ_TAMPER":
                case "AX_RBCR_AL_AR5_TAMPER":
                case "AX_RBCR_AL_IR_TAMPER":
                case "AX_RBCR_AL_ISM1_TAMPER":
                case "AX_RBCR_AL_ISM2_TAMPER":
                case "AX_RBCR_AL_ISM4_TAMPER":
                case "AX_RBCR_AL_ISM5_TAMPER": return $"{_parent.ToString()}. Тампер";

                case "AX_RBCR_AL_AR5_IN_SENS":
                case "AX_RBCR_AL_ARMINI_IN_SENS":
                case "AX_RBCR_AL_ISM1_IN_SENS":
                case "AX_RBCR_AL_ISM2_IN_SENS":
                case "AX_RBCR_AL_ISM4_IN_SENS":
                case "AX_RBCR_AL_ISM5_IN_SENS": return $"{_parent.ToString()}. Датчик";


                // BISM units use the box name and an "СУ" number padded to three digits, e.g.
                // "ППК1.СУ005 (БИС-М)".
                case "AX_RBCR_OUT_BISM": return $"{_parent._parent.ToString()}.СУ{_subUnit.Number:D3} (БИС-М)";
                case "AX_RBCR_OUT_BISM2": return $"{_parent._parent.ToString()}.СУ{_subUnit.Number:D3} (БИС-М2)";
                case "AX_RBCR_OUT_BISM3": return $"{_parent._parent.ToString()}.СУ{_subUnit.Number:D3} (БИС-М3)";
                case "AX_RBCR_OUT_BISM2_DIR": return $"{_parent.ToString()}. Направление{_subUnit.Number:D3}";

                case "AX_RBCR_OUT_BISM_BISM1":
                case "AX_RBCR_OUT_BISM3_BISM1":
                case "AX_RBCR_OUT_BISM2_BISM1": return $"{_parent.ToString()}. Панель М1 {_subUnit.Number}";

                case "AX_RBCR_OUT_BISM_LED":
                case "AX_RBCR_OUT_BISM3_BISM1_LED":
                case "AX_RBCR_OUT_BISM2_BISM1_LED":
                case "AX_RBCR_OUT_BISM_BISM1_LED": return $"{_parent.ToString()}. Индикатор{_subUnit.Number:D3}";

                case "AX_RBCR_RELAY_LINK":
                case "AX_RBCR_FIRE_MCP_LINK":
                case "AX_RBCR_DIRECTION_LINK":
                case "AX_RBCR_RELAY_LINK_EXT":
                case "AX_RBCR_TECH_INPUT_LINK":
                case "AX_RBCR_FIRE_SENSOR_LINK":
                case "AX_RBCR_FAULT_INPUT_LINK":
                case "AX_RBCR_ANNUNCIATOR_LINK":
                case "AX_RBCR_RESET_INPUT_LINK":
                    // Link types are named after the unit they point to; without a LinkedUnitID
                    // they fall to the empty result at the end.
                    if (!string.IsNullOrEmpty(_subUnit.Configuration.LinkedUnitID))
                    {
                        // LinkedUnitID is read as hex byte pairs, "0A01" giving 10 and 1; an odd
                        // trailing character is dropped by the integer division, and a non-hex
                        // pair throws.
                        List<byte> addressChain = Enumerable.Range(0, _subUnit.Configuration.LinkedUnitID.Length / 2)
                        .Select(i => byte.Parse(_subUnit.Configuration.LinkedUnitID.Substring(i * 2, 2), NumberStyles.HexNumber)).ToList();


                        // UnitID.Extract starts reading at index 2, after the first two bytes, and
                        // receives this index by ref.
                        Int32 startOfTail = 2;

                        List<UnitID> addToChain = UnitID.Extract(addressChain, ref startOfTail);

                        // Rebuilds a chain from the first two bytes, the extracted UnitIDs and the
                        // last byte, so it can be compared with the keys of chainSync.
                        UnitAddressChain chain = new UnitAddressChain(addressChain[0], addressChain[1], addToChain, addressChain.Last());

                        // Scans chainSync for the first key with the same Box, Module and sequence
                        // rather than doing a key lookup; an unknown target leaves the link
                        // unnamed. With an empty map, as from ToString, every link type gets an
                        // empty name.
                        Element element = chainSync.FirstOrDefault(c => c.Key.Box == chain.Box && c.Key.Module == chain.Module && c.Key.SequenceEqual(chain)).Value;
                        if (element == null)
                        {
                            return string.Empty;
                        }

                        // The target is named with the same map and assignedId, so its configured
                        // name can apply.
                        var unitName = element.CreateName(chainSync, assignedId);

                        // A nonzero area number becomes the second dot-separated part: "ППК1.
                        // АШ2.007 (АхДПИ)" with area 3 turns into "ППК1.Область 3. АШ2.007
                        // (АхДПИ)". A name without dots gets it appended, e.g. "Name 5.Область 3".
                        if (!string.IsNullOrEmpty(unitName) && _subUnit.Configuration.AreaNum != 0)
                        {
                            var nameParts = unitName.Split('.').ToList();
                            if (nameParts.Count > 0)
                                nameParts.Insert(1, $"Область {_subUnit.Configuration.AreaNum}");
                            unitName = String.Join(".", nameParts);
                        }

                        // The result is prefixed with "ТС "; an empty target name leaves the link
                        // unnamed.
                        if (!string.IsNullOrEmpty(unitName))
                            return $"ТС {unitName}";
                    }
                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// Names without a link map or assigned id; every generated name above relies on this for
        /// its ancestors.
        /// </summary>
        public override string ToString()
        {
            return CreateName(new Dictionary<UnitAddressChain, Element>(), string.Empty);
        }
    }
}
