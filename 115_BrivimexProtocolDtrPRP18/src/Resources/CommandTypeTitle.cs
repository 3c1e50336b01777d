namespace Brivimex.Protocol.Dtr.PRP18.Resources
{
    /// <summary>
    /// Titles of the command types, read by the attributes that name this class; they stand in CommandTypeTitle.resx, embedded under this class's full name.
    /// </summary>
    public class CommandTypeTitle
    {
    }
}
