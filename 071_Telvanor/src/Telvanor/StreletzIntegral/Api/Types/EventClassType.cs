namespace Telvanor.StreletzIntegral.Api.Types
{
    /// <summary>
    /// Members carry explicit numbers, so declaration order does not matter. Changing a number
    /// changes the meaning of any value already stored or received.
    /// </summary>
    public enum EventClassType
    {
        /// <summary>
        /// Событие сегмента
        /// </summary>
        /// <remarks>Сегмент предоставляет события, независящие от типа сегмента</remarks>
        SegmentEvent = 0,

        /// <summary>
        /// Внутреннее событие
        /// </summary>
        InternalEvent = 1,

        /// <summary>
        /// Событие от схемной интеграции
        /// </summary>
        /// <remarks>Генерируют приложения-поставщики схем</remarks>
        SchemaInternalEvent = 2,

        /// <summary>
        /// Мониторное событие
        /// </summary>
        /// <remarks>Большей частью внешние события с ППКОП, шлейфов и/или разделов, хотя
        /// есть, например, так называемые "события сервера", которые относятся к самому РРОП или ПБЛ</remarks>
        TrafficEvent = 3,
    }
}
