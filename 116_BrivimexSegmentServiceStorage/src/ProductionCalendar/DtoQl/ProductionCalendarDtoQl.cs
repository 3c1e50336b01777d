using Brivimex.Segment.Service.Storage.DtoQl;

namespace Brivimex.Segment.Service.Storage.ProductionCalendar.DtoQl
{
    /// <summary>
    /// Dto объект Производственного календаря для ответа приложения storage_service
    /// </summary>
    public class ProductionCalendarDtoQl : DtoQl<ProductionCalendarDtoQl>
    {
    }
}
