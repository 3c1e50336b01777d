/*
 * Carries one branch record as a mutable record struct: its company, parent and child links, audit
 * fields and time zone data. Values go in through the positional constructor or the setters and
 * come out through Deconstruct in the same sixteen-slot order. Each assignment copies the struct,
 * so changing a property on a copy leaves the source unchanged, and a List element cannot have a
 * property set in place through the indexer.
 */
namespace dralaria.driver.solderel.module.api.models.data_contracts { 
    using System.Text.Json.Serialization;

    public record struct Branch
    {
        public int ID { get; set; }
        public string? Name { get; set; }        
        public int CompanyID { get; set; }
        public string? CompanyName { get; set; }
        public int ChildID { get; set; }
        public int ParentID { get; set; }
        public int CreatedByEmployeeId { get; set; }
        public int ModifiedByEmployeeId { get; set; }
        /// <summary>
        /// Compiler-generated record equality compares every property, including these audit dates,
        /// so two copies of the same branch ID that differ only in ModifiedDate are unequal.
        /// </summary>
        public DateTime CreatedDate { get; set; }
        public DateTime ModifiedDate { get; set; }
        public int TimeZoneID { get; set; }
        public string? TimeZoneName { get; set; }
        public string? TimeZoneAliasName { get; set; }
        /// <summary>
        /// Hour, minute and sign are kept as three separate ints; nothing here combines or
        /// range-checks them, so any int value is accepted.
        /// </summary>
        public int TimeZoneHourOffset { get; set; }
        public int TimeZoneMinuteOffset { get; set; }
        public int TimeZoneOffSetSign { get; set; }

        /// <summary>
        /// The parameters are non-nullable strings, but they are stored in nullable properties. The
        /// parameterless default that every struct has leaves the strings null, the numbers 0 and
        /// the dates at DateTime.MinValue.
        /// </summary>
        public Branch(int ID, string Name, int CompanyID, string CompanyName, int ChildID, int ParentID, int CreatedByEmployeeId, int ModifiedByEmployeeId, DateTime CreatedDate, DateTime ModifiedDate, int TimeZoneID, string TimeZoneName, string TimeZoneAliasName, int TimeZoneHourOffset, int TimeZoneMinuteOffset, int TimeZoneOffSetSign)
            => (this.ID, this.Name, this.CompanyID, this.CompanyName, this.ChildID, this.ParentID, this.CreatedByEmployeeId, this.ModifiedByEmployeeId, this.CreatedDate, this.ModifiedDate, this.TimeZoneID, this.TimeZoneName, this.TimeZoneAliasName, this.TimeZoneHourOffset, this.TimeZoneMinuteOffset, this.TimeZoneOffSetSign)
                = (ID, Name, CompanyID, CompanyName, ChildID, ParentID, CreatedByEmployeeId, ModifiedByEmployeeId, CreatedDate, ModifiedDate, TimeZoneID, TimeZoneName, TimeZoneAliasName, TimeZoneHourOffset, TimeZoneMinuteOffset, TimeZoneOffSetSign);        

        /// <summary>
        /// Targets bind by position, and most slots are int, so passing, for example, ParentID
        /// where ChildID belongs still compiles but silently swaps the links.
        /// </summary>
        public readonly void Deconstruct(out int ID, out string? Name, out int CompanyID, out string? CompanyName, out int ChildID, out int ParentID, out int CreatedByEmployeeId, out int ModifiedByEmployeeId, out DateTime CreatedDate, out DateTime ModifiedDate, out int TimeZoneID, out string? TimeZoneName, out string? TimeZoneAliasName, out int TimeZoneHourOffset, out int TimeZoneMinuteOffset, out int TimeZoneOffSetSign)
            => (ID, Name, CompanyID, CompanyName, ChildID, ParentID, CreatedByEmployeeId, ModifiedByEmployeeId, CreatedDate, ModifiedDate, TimeZoneID, TimeZoneName, TimeZoneAliasName, TimeZoneHourOffset, TimeZoneMinuteOffset, TimeZoneOffSetSign)
                = (this.ID, this.Name, this.CompanyID, this.CompanyName, this.ChildID, this.ParentID, this.CreatedByEmployeeId, this.ModifiedByEmployeeId, this.CreatedDate, this.ModifiedDate, this.TimeZoneID, this.TimeZoneName, this.TimeZoneAliasName, this.TimeZoneHourOffset, this.TimeZoneMinuteOffset, this.TimeZoneOffSetSign);
    }
}
