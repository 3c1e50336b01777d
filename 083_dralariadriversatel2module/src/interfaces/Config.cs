/*
 * Per-number catalogue of panel items: objects, groups, zones, outputs, expanders, doors and LCD
 * screens. Each item is keyed by a ushort number and holds a name or a tuple of strings and bytes.
 * Callers fill it through the Add methods or write to the public dictionaries directly.
 */
using System;
using System.Collections.Generic;

namespace dralaria.driver.satel2.module.interfaces
{
    public class Config
    {
        /// <summary>
        /// The collection expressions make every table start empty rather than null.
        /// </summary>
        public Dictionary<ushort, string> Objects = [];
        public Dictionary<ushort, Tuple<string, byte, string>> Groups = [];
        public Dictionary<ushort, Tuple<string, byte, string, string>> Zones = [];

        public Dictionary<ushort, Tuple<string, string, string>> Outputs = [];
        public Dictionary<ushort, Tuple<string, string, string>> Expanders = [];
        public Dictionary<ushort, Tuple<string, string>> Doors = [];
        public Dictionary<ushort, Tuple<string, string, string>> LCDs = [];

        /// <summary>
        /// Dictionary.Add throws ArgumentException when the number is already present, so each
        /// number can be registered only once per table. The other Add methods behave the same way.
        /// </summary>
        public void AddObject(ushort number, string name)
        {
            Objects.Add(number, name);
        }

        internal void AddGroup(ushort number, Tuple<string, byte, string> tuple)
        {
            Groups.Add(number, tuple);
        }

        internal void AddZone(ushort number, Tuple<string, byte, string, string> tuple)
        {
            Zones.Add(number, tuple);
        }

        internal void AddOutput(ushort number, Tuple<string, string, string> tuple)
        {
            Outputs.Add(number, tuple);
        }

        internal void AddExpander(ushort number, Tuple<string, string, string> tuple)
        {
            Expanders.Add(number, tuple);
        }

        internal void AddDoor(ushort number, Tuple<string, string> tuple)
        {
            Doors.Add(number, tuple);
        }

        internal void AddLCD(ushort number, Tuple<string, string, string> tuple)
        {
            LCDs.Add(number, tuple);
        }
    }
}
