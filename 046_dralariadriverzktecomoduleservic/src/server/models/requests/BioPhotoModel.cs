/*
 * Holds one biophoto record and renders it as a tab-separated `DATA UPDATE biophoto` command
 * prefixed by the command Id.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests
{
    internal record struct BioPhotoModel(int Id, int UserId, BiophotoType Type, int Size, string Content, BiophotoFormat Format, string Url = "") : IPushIndexedMessage
    {
        public int Id { get; set; } = Id;
        public int UserId { get; set; } = UserId;
        public BiophotoType Type { get; set; } = Type;
        public int Size { get; set; } = Size;
        public string Content { get; set; } = Content;
        public BiophotoFormat Format { get; set; } = Format;
        public string Url { get; set; } = Url;

        public string GetCommand()
        {
            // `Type` and `Format` use the `:d` format, so the enums' numeric values are written,
            // not their names; an unset `Url` goes out as an empty `Url=`.
            return $"C:{Id}:DATA UPDATE " +
                   $"biophoto PIN={UserId}\t" +
                   $"Type={Type:d}\tSize={Size}\tContent={Content}\tFormat={Format:d}\t" +
                   $"Url={Url}\tPostBackTmpFlag=1";
        }
    }
}
