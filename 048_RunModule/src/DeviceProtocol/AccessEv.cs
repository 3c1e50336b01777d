/*
 * Turns a device access event into action keys, a door state and a display text. GetEventAction
 * yields a key chosen by ExtCmnd. For codes 0 and 2 that key is the whole sequence; other codes
 * also get a direction key. SetState moves the state list to CRACKED on code 0. GetEventInfo joins
 * a direction word, base info when no user is attached, and an alcohol reading taken from packet
 * bytes 38 and 39.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RunModule.norrinix_run.Properties;

namespace RunModule.DeviceProtocol
{
    class AccessEv : DevEventBase
    {
        internal override IEnumerable<string> GetEventAction()
        {
            //#генерация события с его поиском по номерам событий в Device Event Action csv
            
            switch (ExtCmnd)
            {
                case 0:
                    // yield break ends the sequence here, so a code 0 event gets no direction key.
                    yield return "CRACK_DOOR"; yield break;
                case 1:
                    yield return "ACCESS_ADUNLOCK"; break;
                case 2:
                    yield return "OPEN_IN"; yield break;
                case 5:
                    yield return "ACCESS_OPENDOOR"; break;
                case 128:
                    yield return "ACCESS_CAR"; break;
                //#NOTE 3,4 тоже есть.
            }

            // Reached for codes 1, 5 and 128 and for any unmatched code, so code 3 yields only
            // this key. Out gives ACCESS_OUT1 and every other direction gives ACCESS_IN.
            yield return Direction == Direction.Out ? "ACCESS_OUT1" : "ACCESS_IN";
        }

        internal override bool SetState(ref List<string> states)
        {
            // Returns true only when the list changed; a repeated code 0 event finds CRACKED
            // already present and returns false.
            if (ExtCmnd == 0 && !states.Contains("CRACKED"))
            {
                if (states.Contains("NORMAL"))
                {
                    states.Remove("NORMAL");
                }

                states.Add("CRACKED");
                return true;
            }

            return false;
        }

        internal override string GetEventInfo()
        {
            StringBuilder sb = new StringBuilder();
            //#форматирует получаемую инфу по полям, по сценарию прохода.
            //#сделано на этом этапе, т.к. класс работает только для определённых событий. Остальное - в базовом классе.
            switch (Direction)
            {
                case Direction.Unknown:
                    sb.Append(Resources.DirUnk);
                    break;
                case Direction.In:
                    sb.Append(Resources.DirEntry);
                    break;
                case Direction.Out:
                    sb.Append(Resources.DirExit);
                    break;
                case Direction.Undefined:
                    sb.Append(Resources.DirUndef);
                    break;
            }

            // Base info is added only when no user is attached to the event.
            if (User == null && !string.IsNullOrWhiteSpace(base.GetEventInfo()))
            {
                sb.AppendFormat(", {0}", base.GetEventInfo());
            }

            // Big-endian 16-bit value of bytes 38 and 39; 65535 and 0 both mean no reading.
            ushort alco = (ushort)((Packet.UserData[38] << 8) + Packet.UserData[39]);
            if (alco != 65535 && alco != 0)
            {
                // Reads the low nibble of byte 38 and both nibbles of byte 39 as decimal digits:
                // bytes 0x01, 0x25 give (100*1 + 10*2 + 5) / 100 = 1.25.
                var lol = ((100 * (Packet.UserData[38] & 15)) + (10 * (Packet.UserData[39] >> 4)) + (Packet.UserData[39] & 15)) / (100f);
                sb.Append(" " + (Resources.DingoAnalysisComplete + lol.ToString()));
            }

            return sb.ToString();
        }
    }
}
