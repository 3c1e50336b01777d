/*
 * Tree queries over Unit nodes, plus a mapping from UnitType to type strings. Every search is
 * depth-first pre-order: a node is tested before its children, and children in the order Units
 * yields them, so the first match in that order wins. GetNodes yields the same order lazily, and
 * its filtered overload applies a predicate to that sequence.
 */
using dralaria.primitives.consts;
using dralaria.primitives.dto.meta;
using dralaria.primitives.poco.interfaces;
using System;
using System.Collections.Generic;

namespace dralaria.primitives.@extension
{
    public static class UnitExtension
    {
        /// <summary>
        /// Compares InternalType with ordinal string equality. For example, with a root whose
        /// children are B and C, and C also has a child B, GetNode("B") returns the direct child B
        /// and never reaches the grandchild.
        /// </summary>
        public static Unit? GetNode(this Unit unit, string internalType)
        {
            if (unit.InternalType == internalType)
                return unit;
            foreach (var nested in unit.Units)
            {
                var res = nested.GetNode(internalType);
                if (res != null)
                    return res;
            }
            return null;
        }
        /// <summary>
        /// The first node of the unit's tree that is a T and matches the predicate.
        /// </summary>
        public static T? GetNode<T>(this IUnit unit, Predicate<T> predicate) where T : class, IUnit
            => unit.GetNode(x => x is T t && predicate(t)) as T;

        /// <summary>
        /// Same walk as the string overload, with a caller predicate. When nothing matches, the
        /// predicate runs once on every node before null is returned.
        /// </summary>
        public static Unit? GetNode(this Unit unit, Predicate<Unit> predicate)
        {
            if (predicate(unit))
                return unit;
            foreach (var nested in unit.Units)
            {
                var res = nested.GetNode(predicate);
                if (res != null)
                    return res;
            }
            return null;
        }
        /// <summary>
        /// A recursive iterator that runs only when enumerated, so it sees the tree as it is at
        /// that point. Each level of depth adds a nested enumerator, so a deep node passes through
        /// one yield per ancestor.
        /// </summary>
        public static IEnumerable<Unit> GetNodes(this Unit unit)
        {
            yield return unit;
            foreach (var nested in unit.Units)
            {
                var res = nested.GetNodes();
                foreach (var r in res)
                {
                    yield return r;
                }
            }
        }
        /// <summary>
        /// Filters the full pre-order sequence and keeps its order. It is lazy as well, so the
        /// predicate runs only as results are consumed.
        /// </summary>
        public static IEnumerable<Unit> GetNodes(this Unit unit, Predicate<Unit> predicate)
        {
            foreach (var node in unit.GetNodes())
            {
                if (predicate(node))
                {
                    yield return node;
                }
            }
        }
        /// <summary>
        /// For example, UnitType.Lock gives "IXRARENLock". Any value not listed, including an
        /// undefined cast number, gives "IXRARENUndefined".
        /// </summary>
        public static string GetUnitType(this UnitType unitType)
        {
            // Root maps to the bare prefix; every other listed value appends its own suffix.
            switch (unitType)
            {
                case UnitType.Root:
                    return "IXRAREN";
                case UnitType.Controller:
                   return "IXRARENController";
                case UnitType.Loop:
                    return "IXRARENLoop";
                case UnitType.Reader:
                    return "IXRARENReader";
                case UnitType.Sensor:
                    return "IXRARENSensor";
                case UnitType.Relay:
                    return "IXRARENRelay";
                case UnitType.Lock:
                    return "IXRARENLock";
                case UnitType.Area:
                    return "IXRARENArea";
                case UnitType.GroupArea:
                    return "IXRARENGroupArea";
                case UnitType.Fence:
                    return "IXRARENFence";
                case UnitType.Radar:
                    return "IXRARENRadar";
                case UnitType.Verifier:
                    return "IXRARENVerifier";
                default:
                    return "IXRARENUndefined";
            }
        }
    }
}
