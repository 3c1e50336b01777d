/*
 * Describes a granted access event: action OPEN_IN for ExtCmnd 2, otherwise ALLOWED_ACCESS. Its
 * info text is a direction word, followed by base info when no user is attached.
 */
using System.Collections.Generic;
using System.Text;
using RunModule.norrinix_run.Properties;

namespace RunModule.DeviceProtocol
{
    class AccessGrantedEv : DevEventBase
    {
        internal override IEnumerable<string> GetEventAction()
        {
            yield return ExtCmnd == 2 ? "OPEN_IN" : "ALLOWED_ACCESS"; ;
        }

        internal override string GetEventInfo()
        {
            StringBuilder sb = new StringBuilder();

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

            if (User == null)
            {
                // Base info is read once and appended after a comma only when not blank, so an
                // empty base text leaves just the direction word.
                string info = base.GetEventInfo();
                if (!string.IsNullOrWhiteSpace(info))
                {
                    sb.AppendFormat(", {0}", info);
                }
            }

            return sb.ToString();
        }
    }
}
