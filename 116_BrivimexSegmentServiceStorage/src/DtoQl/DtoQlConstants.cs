namespace Brivimex.Segment.Service.Storage.DtoQl
{
    /// <summary>
    /// Константы, используемые в Dto по умолчанию.
    /// </summary>
    public static class DtoQlConstants
    {
        /// <summary>
        /// Requests only the id of each item when no query is given.
        /// </summary>
        public const string DefaultQuery = "{ items { id } }";
    }
}
