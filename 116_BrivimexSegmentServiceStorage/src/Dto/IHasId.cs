namespace Brivimex.Segment.Service.Storage.Dto
{
    /// <summary>
    /// Интерфейс, описывающий сущности обладающую Id.
    /// </summary>
    public interface IHasId
    {
        /// <summary>
        /// Уникальный идентификатор объекта.
        /// </summary>
        string Id { get; set; }
    }
}
