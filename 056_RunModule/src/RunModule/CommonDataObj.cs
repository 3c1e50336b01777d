/*
 * Base for the command data objects, holding a number and name fixed at construction.
 */
namespace RunModule
{
    internal abstract class CommonDataObj
    {
        internal int Number { get; private set; }
        internal string Name { get; private set; }

        internal CommonDataObj(int number, string name)
        {
            this.Number = number;
            this.Name = name;
        }
    }
}
