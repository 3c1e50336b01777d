/*
 * Serializes a request to switch one area to a given mode as a CMD_AREA_CHANGE_MODE element
 * carrying AREA_ID and MODE attributes.
 */
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    internal class AreaChangeMode : BaseCommand {
        internal AreaChangeMode(int areaId, int mode){
            AreaId = areaId;
            Mode = mode;
        }
        protected override string CommandName => "CMD_AREA_CHANGE_MODE";

        internal int AreaId{get;private set;}
        internal int Mode { get; private set; }

        /// <summary>
        /// Example: AreaChangeMode(4, 2) produces &lt;CMD_AREA_CHANGE_MODE AREA_ID="4" MODE="2"
        /// /&gt;.
        /// </summary>
        internal override XElement ToXElement(){
            var xEl = new XElement(CommandName);
            xEl.Add(new XAttribute("AREA_ID",AreaId));
            xEl.Add(new XAttribute("MODE",Mode));
            return xEl;
        }
    }
}
