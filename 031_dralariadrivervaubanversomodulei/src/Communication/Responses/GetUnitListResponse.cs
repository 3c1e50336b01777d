/*
 * Shape the unit list reply is deserialized into: a Table of ControllerEntry rows, each giving
 * unit index, name, enabled flag, address, site index, and total and enabled reader counts.
 */
using System.Collections.Generic;

namespace dralaria.driver.vauban_verso.module.impl.Communication.Responses
{
    internal class GetUnitListResponse
    {
        public List<ControllerEntry> Table { get; set; } = new List<ControllerEntry>();
    }


    public class ControllerEntry
    {
        public int UnitIndex { get; set; }
        public string Name { get; set; }
        public bool UnitEnabled { get; set; }
        public string UnitAddress { get; set; }
        public int SiteIndex { get; set; }
        public int UnitReaderNumber { get; set; }
        public int UnitEnabledReaderNumber { get; set; }
    }

}
