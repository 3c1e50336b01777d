/*
 * Holds one access rule's name, description, level, folder id and validity window as plain
 * settable properties.
 */
using System;

namespace dralaria.driver.norrinix2.module.api
{
    public class AccessRule
    {
        public string name { get; set; }
        public string description { get; set; }
        /// <summary>
        /// Both dates are non-nullable, so an unset one stays DateTime.MinValue.
        /// </summary>
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public int level { get; set; }
        public int folderId { get; set; }
    }
}
