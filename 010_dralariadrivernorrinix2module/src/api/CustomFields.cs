/*
 * Describes a custom field definition: its name, description, value type, owning entity and
 * whether it is required.
 */
namespace dralaria.driver.norrinix2.module.api
{
    public class CustomFields
    {
        public string name { get; set; }                 
        public string description { get; set; }          
        public string type { get; set; }                
        public string entity { get; set; }            
        /// <summary>
        /// The @ only escapes the identifier; the property is still named required.
        /// </summary>
        public bool @required { get; set; }               
    }
}
