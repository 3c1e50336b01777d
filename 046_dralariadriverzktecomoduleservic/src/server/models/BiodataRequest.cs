/*
 * Mutable value record holding one biodata entry: nine integer fields plus the biodata payload as
 * a string, all set through the constructor and read back through Deconstruct.
 */
namespace dralaria.driver.zkteco.module.services.server.models;

public record struct BiodataRequest
{
    public BiodataRequest(int Pin, int No, int Index, int Valid, int Duress, int Type, int MajorVer, int MinorVer, int Format, string BioData)
    {
        this.Pin      = Pin;
        this.No       = No;
        this.Index    = Index;
        this.Valid    = Valid;
        this.Duress   = Duress;
        this.Type     = Type;
        this.MajorVer = MajorVer;
        this.MinorVer = MinorVer;
        this.Format   = Format;
        this.BioData  = BioData;
    }

    public int    Pin      { get; set; }
    public int    No       { get; set; }
    public int    Index    { get; set; }
    public int    Valid    { get; set; }
    public int    Duress   { get; set; }
    public int    Type     { get; set; }
    public int    MajorVer { get; set; }
    public int    MinorVer { get; set; }
    public int    Format   { get; set; }
    public string BioData  { get; set; }

    /// <summary>
    /// Fills the ten outputs with two tuple assignments of five each, in constructor order, so
    /// positional deconstruction returns the values in the same sequence they were passed in.
    /// </summary>
    public readonly void Deconstruct(out int Pin, out int No, out int Index, out int Valid, out int Duress, out int Type, out int MajorVer, out int MinorVer, out int Format, out string BioData)
    {
        (Pin, No, Index, Valid, Duress) = (this.Pin, this.No, this.Index, this.Valid, this.Duress);
        (Type, MajorVer, MinorVer, Format, BioData) = (this.Type, this.MajorVer, this.MinorVer, this.Format, this.BioData);
    }
}
