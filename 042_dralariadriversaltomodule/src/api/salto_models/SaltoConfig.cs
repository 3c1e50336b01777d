/*
 * Configuration model holding a list of units, each with a type, id, name and free-form settings;
 * Units starts empty and ObjectSettings starts null.
 */
using System.Collections.Generic;

namespace dralaria.driver.salto.module.api.salto_models;

public class SaltoConfig
{
    public List<SaltoUnit> Units { get; set; }

    public SaltoConfig()
    {
        Units = new List<SaltoUnit>();
    }
}

public class SaltoUnit
{
    public string Type { get; set; }
    public string Id { get; set; }
    public string Name { get; set; }

    public Dictionary<string, object> ObjectSettings { get; set; }
}
