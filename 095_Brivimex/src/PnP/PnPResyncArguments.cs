namespace Brivimex.PnP.Commands
{
    /// <summary>
    /// Arguments of the resync command; the command's name travels with them.
    /// </summary>
    [Name("pnp_resync")]
    public class PnPResyncArguments
    {
    }
}
