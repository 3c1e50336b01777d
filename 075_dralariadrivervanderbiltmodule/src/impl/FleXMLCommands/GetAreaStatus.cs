/*
 * Serializes an area status query as CMD_GET_AREA_STATUS with the requested area in AREA_ID, e.g.
 * GetAreaStatus(1) gives AREA_ID="1".
 */
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    internal class GetAreaStatus : BaseCommand 
    {
        internal GetAreaStatus(int areaId){
            AreaId = areaId;
        }
        protected override string CommandName => "CMD_GET_AREA_STATUS";
        internal int AreaId{get;private set;}

        internal override XElement ToXElement()
        {
            var xEl = new XElement(CommandName);
            xEl.Add(new XAttribute("AREA_ID", AreaId));
            return xEl;
        }
    }
}
