/*
 * Reports a camera event, always as ACCESS_CAR. Its info text is a direction word followed by a
 * UTF-8 string read from the packet.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RunModule.norrinix_run.Properties;

namespace RunModule.DeviceProtocol
{
    class CamEvents : DevEventBase
    {
        internal override IEnumerable<string> GetEventAction()
        {
            yield return "ACCESS_CAR";
        }

        internal override string GetEventInfo()
        {
            // Decodes bytes from offset 26 up to the first zero byte, or to the end of the data if
            // there is none.
            string result = Encoding.UTF8.GetString(Packet.UserData.Skip(26).TakeWhile(s => s != '\0').ToArray());

            switch (Direction)
            {
                case Direction.Unknown:
                    return string.Format("{0}, {1}", Resources.DirUndef, result);
                case Direction.In:
                    return string.Format("{0}, {1}", Resources.DirEntry, result);
                case Direction.Out:
                    return string.Format("{0}, {1}", Resources.DirExit, result);
                case Direction.Undefined:
                    return string.Format("{0}, {1}", Resources.DirUnk, result); 
                default:
                    // Any other direction value returns the decoded string alone.
                    return result;
            }
        }
    }
}
