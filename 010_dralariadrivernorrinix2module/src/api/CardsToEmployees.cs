/*
 * Links a card id to an employee id, with a format string and optional dates.
 */
using System;

namespace dralaria.driver.norrinix2.module.api
{
    public class CardsToEmployees
    {
        public int employeeId { get; set; }
        public int cardId { get; set; }
        /// <summary>
        /// Nullable, so either date bound can be left unset.
        /// </summary>
        public DateTime? startDate { get; set; }
        public DateTime? expirationDate { get; set; }
        public string format { get; set; }

    }
}
