/*
 * Shape of the security level reply: a Table of rows, each pairing an integer security level with
 * a site index.
 */
using System.Collections.Generic;

namespace dralaria.driver.vauban_verso.module.impl.Communication.Responses
{
    internal class GetSecurityLevelResponse
    {
        public List<SecurityLevelEntry> Table { get; set; } = new List<SecurityLevelEntry>();
    }


    public class SecurityLevelEntry
    {
        public int SecurityLevel { get; set; }
        public int SiteIndex { get; set; }
    }

}
