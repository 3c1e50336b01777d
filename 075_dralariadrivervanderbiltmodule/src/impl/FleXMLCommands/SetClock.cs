/*
 * Builds clock and bell commands, their replies, and a 14-digit timestamp helper. SetClock sends
 * CMD_SET_CLOCK with TIME set to the current local time in Timestamp14's format. SilenceAllBells
 * and both reply types set only their tag names.
 */
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

internal class SetClock : BaseCommand
{
    internal SetClock()
    {

    }

    protected override string CommandName => "CMD_SET_CLOCK";

    internal override XElement ToXElement()
    {
        XElement x = new XElement(CommandName);
        
        x.Add(new XAttribute("TIME", Timestamp14.Now()));
        
        return x;
    }
}

internal class SilenceAllBells : BaseCommand
{
    internal SilenceAllBells()
    {

    }

    protected override string CommandName => "CMD_SILENCE_ALL_BELLS";
}

public class SetClockReply : BaseReply
{ 
    public SetClockReply()
    {
    }
    protected override string startTag => "REPLY_SET_CLOCK";
}

public class SilenceAllBellsReply : BaseReply
{ 
    public SilenceAllBellsReply()
    {
    }
    protected override string startTag => "REPLY_SILENCE_ALL_BELLS";
}

internal static class Timestamp14
{
    /// <summary>
    /// Hour, minute, second, day, month and four-digit year, each two digits except the year: 14
    /// digits in all.
    /// </summary>
    private const string FMT = "HHmmssddMMyyyy";

    internal static string Now() => DateTime.Now.ToString(FMT);

    /// <summary>
    /// Accepts only that exact 14-digit layout, read with the invariant culture. Any other length
    /// or order returns false.
    /// </summary>
    internal static bool TryParse(string str, out DateTime result) => 
        DateTime.TryParseExact(
            str, 
            FMT, 
            System.Globalization.CultureInfo.InvariantCulture, 
            System.Globalization.DateTimeStyles.None, 
            out result
            );
}
