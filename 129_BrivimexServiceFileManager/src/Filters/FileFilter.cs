/*
 * Criteria for listing files. It extends BaseFilter with snake_case JSON keys and titles taken
 * from the FileFilterTitle resource. Every criterion is a reference type or nullable, so each one
 * can be left out of a request.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using System.Json.Serialization.ISO8601;
using Brivimex.Service.FileManager.Filters.Resources;

using Newtonsoft.Json;
using Brivimex.Filter;

namespace Brivimex.Service.FileManager.Filters
{
    public class FileFilter : BaseFilter
    {
        /* Properties
         * ------------------------------------------ */
        #region Properties
        [JsonProperty(PropertyName = "virtual_directories")]
        [TitleLocalized(typeof(FileFilterTitle))]
        public HashSet<String> VirtualDirectories { get; set; }


        [JsonProperty(PropertyName = "registered_by")]
        [TitleLocalized(typeof(FileFilterTitle))]
        public HashSet<String> RegisteredBy { get; set; }


        [JsonProperty(PropertyName = "categories")]
        [TitleLocalized(typeof(FileFilterTitle))]
        public StringCollection Categories { get; set; }


        /// <summary>
        /// It is a nullable struct, so null means no creation-time bound was given.
        /// </summary>
        [JsonProperty(PropertyName = "created_at_interval")]
        [TitleLocalized(typeof(FileFilterTitle))]
        public DateTimeOffsetInterval? CreatedAtInterval { get; set; }


        /// <summary>
        /// Nullable, so the flag can be left unset (null) as well as set to true or false; the
        /// attribute records false as its default.
        /// </summary>
        [JsonProperty(PropertyName = "hidden")]
        [DefaultValue(false)]
        [TitleLocalized(typeof(FileFilterTitle))]
        public Boolean? Hidden { get; set; }


        [JsonProperty(PropertyName = "system")]
        [DefaultValue(false)]
        [TitleLocalized(typeof(FileFilterTitle))]
        public Boolean? System { get; set; }

        #endregion /* Properties */
    }
}
