/*
 * Holds a person's name parts keyed by PersonId, linked back to its BioSmartPersonEntity through
 * Person.
 */
namespace dralaria.driver.biosmart2.module.service.db_models
{
    public record BioSmartPersonInfoEntity
    {
        public uint PersonId { get; set; }
        public string Name { get; set; }
        public string Midname { get; set; }
        public string Surname { get; set; }

        public BioSmartPersonEntity Person { get; set; }
    }
}
