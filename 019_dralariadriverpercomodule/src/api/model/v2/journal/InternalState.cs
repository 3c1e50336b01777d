/*
 * Turns a controller status reply into (unit type, address, state names) tuples. Four byte blocks
 * give one enum value per byte, for trains, readers, executors and zones. Three two-byte blocks
 * give one on/off state per bit, for alarm generators, outputs and inputs. All offsets are fixed,
 * so the reply needs at least 64 bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dralaria.driver.perco.module.interfaces;

namespace dralaria.driver.perco.module.api.model.v2.journal
{
    public class InternalState 
    {
        internal HardwareState HardwareState { get; private set; }
        internal CommonState CommonState { get; private set; }
        internal IEnumerable<(string, int, string[])> Parse(RawData rd)
        {
            // Serialize yields the raw bytes; every position below is a byte index into this list.
            var data = rd.Serialize().ToList();
            // Replies shorter than 64 bytes yield no states.
            if (data.Count < 64) return Array.Empty<(string, int, string[])>();
            var lst = new List<(string, int, string[])>();

            // Each entry holds the start offset, the count and the mapper. Readers take bytes 13
            // to 24, executors bytes 25 to 36, and zones bytes 37 to 52.
            var odrs = new List<Tuple<int, int, Func<int, int, (string, int, string[])>>>
            {
                Tuple.Create(11, 2, new Func<int, int, (string, int, string[])>((addr, state) => getStates("PERCOS20V2_TRAIN", addr, ((TrainState)state).ToString()))),
                Tuple.Create(13, 12, new Func<int, int, (string, int, string[])>((addr, state) => getStates("DRALARIA_PERCO_READER", addr, ((ReaderMode)state).ToString()))),
                Tuple.Create(25, 12, new Func<int, int, (string, int, string[])>((addr, state) => getStates("DRALARIA_PERCO_EXEC", addr, ((ExecuterState)state).ToString()))),
                Tuple.Create(37, 16, new Func<int, int, (string, int, string[])>((addr, state) => getStates("PERCOS20V2_ZONE", addr, ((ZoneState)state).ToString())))
            };
            foreach (var (pos, lng, func) in odrs)
            {
                for (int i = 0; i < lng; i++)
                {
                    // Non-zone blocks start at address 1 and skip addresses 5 to 8, so index 4 maps
                    // to address 9; zones use the index as is.
                    int addr = lng == 16 ? i : (i > 3 ? (i + 5) : (i + 1));
                    // The byte is cast to the block's enum and its name split into states. A value
                    // with no named member turns into its number as text.
                    lst.Add(func(addr, data[pos + i]));
                }
            }
            // Each entry names the first of its two bytes: alarm generators use 5 and 6, outputs 7
            // and 8, inputs 9 and 10. Addresses here run from 0 to 15.
            var odrbits = new List<(string type, int addr, Func<int, string[]> st)>
            {
                ("PERCOS20V2_ALARMGEN", 5, (x) =>  new string[] { ((AlarmGenState)x).ToString().ToUpper() }),
                ("PERCOS20V2_OUTPUT", 7, (x) =>  new string[] { ( (IOState)x).ToString().ToUpper() }),
                ("DRALARIA_PERCO_INPUT", 9, (x) =>  new string[] { ((IOState)x).ToString().ToUpper() })
            };
            foreach (var (type, addr, st) in odrbits)
            {
                for (int i = 0; i < 16; i++)
                {
                    // Each bit group takes two bytes, with bits 0 to 7 in the first and 8 to 15 in
                    // the second.
                    int pos = addr + (i < 8 ? 0 : 1);
                    // Shift binds looser than subtraction, so this is 1 << (i - 8). For example,
                    // input 10 reads byte 10 with mask 4.
                    int mask = i < 8 ? 1 << i : 1 << i - 8;
                    // The bit is passed on as 0 or 1, so only the enum members for 0 and 1 occur
                    // here.
                    lst.Add((type, i, st((data[pos] & mask) == 0 ? 0 : 1)));
                }
            }
            return lst;
        }

        static (string, int, string[]) getStates(string type, int addr, string str)
        {
            // Flag-enum text like "A, B" becomes separate upper-case names.
            string[] state = str.ToString().ToUpper().Split(',').Select(x => x.Replace(" ", "")).ToArray();
            return (type, addr, state);
        }
    }
}
