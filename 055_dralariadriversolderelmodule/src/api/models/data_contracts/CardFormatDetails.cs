/*
 * Describes one card format entry tied to a company and a card set, as a mutable record struct
 * filled by the thirteen-parameter constructor or by setters and unpacked by Deconstruct in the
 * same order.
 */
namespace dralaria.driver.solderel.module.api.models.data_contracts { 
    using System.Text.Json.Serialization;
   
    public record struct CardFormatDetails
    {
        public int Id { get; set; }
        public int CompanyId { get; set; }
        public string? CompanyName { get; set; }
        public int CardSetId { get; set; }
        public string? FileName { get; set; }
        public int CfmtNo { get; set; }
        public int FC { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ModifiedDate { get; set; }
        public string? FormatName { get; set; }
        public string? Description { get; set; }
        /// <summary>
        /// NoOfBits is an int while Offset is a long; neither is validated, so zero or negative
        /// values pass through unchanged.
        /// </summary>
        public int NoOfBits { get; set; }
        public long Offset { get; set; }

        /// <summary>
        /// The tuple assignment evaluates every argument before it stores any. Null can be passed
        /// for the string parameters with only a compiler warning, since the properties themselves
        /// are nullable.
        /// </summary>
        public CardFormatDetails(int Id, int CompanyId, string CompanyName, int CardSetId, string FileName, int CfmtNo, 
            int FC, DateTime CreateDate, DateTime ModifiedDate, string FormatName, string Description, int NoOfBits, 
            long Offset)
            => (this.Id, this.CompanyId, this.CompanyName, this.CardSetId, this.FileName, this.CfmtNo, this.FC, 
                this.CreateDate, this.ModifiedDate, this.FormatName, this.Description, this.NoOfBits,this.Offset)
                = (Id, CompanyId, CompanyName, CardSetId, FileName, CfmtNo, FC, CreateDate, ModifiedDate, FormatName, 
                Description, NoOfBits, Offset);

        /// <summary>
        /// Targets bind by position, so callers must follow this order. Id, CompanyId, CardSetId,
        /// CfmtNo, FC and NoOfBits are all int, so a misordered deconstruction still compiles but
        /// mixes up the values.
        /// </summary>
        public readonly void Deconstruct(out int Id, out int CompanyId, out string? CompanyName, out int CardSetId, out string? FileName, out int CfmtNo, 
            out int FC, out DateTime CreateDate, out DateTime ModifiedDate, out string? FormatName, out string? Description, out int NoOfBits, 
            out long Offset)
            => (Id, CompanyId, CompanyName, CardSetId, FileName, CfmtNo, FC, 
                CreateDate, ModifiedDate, FormatName, Description, NoOfBits, Offset)
                = (this.Id, this.CompanyId, this.CompanyName, this.CardSetId, this.FileName, this.CfmtNo, this.FC, this.CreateDate, this.ModifiedDate, this.FormatName, 
                this.Description, this.NoOfBits, this.Offset);
    }
}
