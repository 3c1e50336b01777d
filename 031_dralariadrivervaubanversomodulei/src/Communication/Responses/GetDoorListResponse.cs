/*
 * Shape the door list reply is deserialized into: a Table of DoorEntry rows, left as an empty list
 * when the JSON has no Table property.
 */
using System.Collections.Generic;

namespace dralaria.driver.vauban_verso.module.impl.Communication.Responses
{
    internal class GetDoorListResponse
    {
        public List<DoorEntry> Table { get; set; } = new List<DoorEntry>();
    }


    public class DoorEntry
    {
        public int DoorIndex { get; set; }
        public string Name { get; set; }
        public int State { get; set; }
        public int ReaderIndex { get; set; }
        public int SiteIndex { get; set; }
    }

}
