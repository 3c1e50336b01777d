/*
 * Groups CommandParam items under a number and name; RsCommandHelper sends them as one COLLECTDATA
 * array.
 */
namespace RunModule
{
    internal class CommandParams : CommonDataObj
    {
        internal System.Collections.Generic.List<CommandParam> Parameters { get; private set; }

        internal CommandParams(int number, string name, params CommandParam[] parameters) : base(number, name)
        {
            this.Parameters = new System.Collections.Generic.List<CommandParam>(parameters);
        }
    }
}
