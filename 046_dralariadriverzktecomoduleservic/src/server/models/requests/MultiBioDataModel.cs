/*
 * Carries one biodata template and its metadata, and turns them into a `DATA UPDATE biodata`
 * command string tagged with the command Id.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests
{
    internal record struct MultiBioDataModel(
        int Id,
        int Pin,
        int No,
        int Index,
        int Valid,
        int Duress,
        int Type,
        int MajorVer,
        int MinorVer,
        int Format,
        string BioData) : IPushIndexedMessage
    {
        public int Id { get; set; } = Id;
        public int Pin { get; set; } = Pin;
        public int No { get; set; } = No;
        public int Index { get; set; } = Index;
        public int Valid { get; set; } = Valid;
        public int Duress { get; set; } = Duress;
        public int Type { get; set; } = Type;
        public int MajorVer { get; set; } = MajorVer;
        public int MinorVer { get; set; } = MinorVer;
        public int Format { get; set; } = Format;
        public string BioData { get; set; } = BioData;

        public string GetCommand()
        {
            // Fields are joined by tabs in this fixed order and their values are inserted as
            // given. `BioData` goes out under the key `Tmp`, and the first key is spelled `Pin`
            // here rather than `PIN` as in the biophoto command.
            return $"C:{Id}:DATA UPDATE biodata Pin={Pin}\tNo={No}\tIndex={Index}\t" +
                   $"Valid={Valid}\tDuress={Duress}\tType={Type}\tMajorVer={MajorVer}\tMinorVer={MinorVer}\tFormat={Format}\tTmp={BioData}";
        }
    }
}
