/*
 * Shape the reader list reply is deserialized into: a Table of ReaderEntry rows with reader index,
 * name, numeric state, enabled flag, and owning unit and site indexes.
 */
using System.Collections.Generic;

namespace dralaria.driver.vauban_verso.module.impl.Communication.Responses
{
    internal class GetReaderListResponse
    {
        public List<ReaderEntry> Table { get; set; } = new List<ReaderEntry>();
    }


    public class ReaderEntry
    {
        public int ReaderIndex { get; set; }
        public string Name { get; set; }
        public int State { get; set; }
        public bool ReaderEnabled { get; set; }
        public int UnitIndex { get; set; }
        public int SiteIndex { get; set; }
    }

}
