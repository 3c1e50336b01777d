/*
 * Flat set of employee fields for an update, holding both ids and names for department and
 * position plus photo, description, tabId and productId.
 */
namespace dralaria.driver.norrinix2.module.api
{
    public class EmployeeUpdateRequest
    {
        public int id { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Non-nullable, so an unset department serializes as 0 rather than being omitted.
        /// </summary>
        public int departmentId { get; set; }
        public string departmentName { get; set; }
        public int positionId { get; set; }
        public string positionName { get; set; }
        public string photo { get; set; }
        public string description { get; set; }
        public string tabId { get; set; }
        public string productId { get; set; }
    }
}
