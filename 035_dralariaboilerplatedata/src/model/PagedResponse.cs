using System.Collections.Generic;

namespace dralaria.boilerplate.data.model
{
    /// <summary>
    /// Объект с токеном страницы и коллекцией
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="PageToken"> Токен страницы</param>
    /// <param name="Items"> Коллекция </param>
    public record struct PagedResponse<T>(PageToken PageToken, IReadOnlyList<T> Items);
    
    /// <summary>
    /// Токен страницы
    /// </summary>
    /// <param name="PageSize">Размер страницы</param>
    /// <param name="PageOffset">Сдвиг страницы</param>
    /// <param name="Size">Количество записей</param>
    public record struct PageToken(int PageSize, int PageOffset, int Size)
    {
        /// <summary>
        /// Settable, but PageToken is a struct: changing a copy, such as one read from
        /// PagedResponse, leaves the stored token unchanged.
        /// </summary>
        public int PageSize { get; set; } = PageSize;
        public int PageOffset { get; set; } = PageOffset;
        public int Size { get; set; } = Size;
    }
}
