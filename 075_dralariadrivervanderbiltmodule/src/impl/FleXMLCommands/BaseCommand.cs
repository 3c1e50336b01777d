/*
 * Root of the outgoing command types: subclasses supply the element name. The default ToXElement
 * emits an empty element of that name, which parameterless commands rely on, and ToString returns
 * only that name.
 */
using System.Xml.Linq;
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    internal abstract class BaseCommand{
        protected abstract string CommandName{get;}
        internal virtual XElement ToXElement(){
            return new XElement(CommandName);
        }
        public override string ToString()
        {
            return CommandName;
        }
    }
}
