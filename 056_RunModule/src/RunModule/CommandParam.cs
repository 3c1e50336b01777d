/*
 * Holds a numbered, named command parameter with a list of integer values, the number and name of
 * its value set, and a flag that RsCommandHelper sends as CONSTANT or DATA.
 */
namespace RunModule
{
    internal class CommandParam : CommonDataObj
    {
        internal System.Collections.Generic.List<int> Values;

        internal int ValueNumber { get; private set; }
        internal string ValueName { get; private set; }

        internal bool IsConstant { get; private set; }

        internal CommandParam(int number, string name, bool isConstant, int valueNumber, string valueName, params int[] values) : base(number, name)
        {
            this.IsConstant = isConstant;

            this.ValueNumber = valueNumber;
            this.ValueName = valueName;
            // The list is a copy, so later changes to the caller's array do not reach it.
            this.Values = new System.Collections.Generic.List<int>(values);
        }
    }
}
