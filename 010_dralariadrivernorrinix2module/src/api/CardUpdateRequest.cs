/*
 * Carries the editable fields of a card, with lowercase names that default serialization writes
 * unchanged.
 */
namespace dralaria.driver.norrinix2.module.api
{
    public class CardUpdateRequest
    {
        public string name { get; set; }
        public string value { get; set; }
        public string format { get; set; }
        public bool guestApplicable { get; set; }
        public string productIdCard { get; set; }
    }
}
