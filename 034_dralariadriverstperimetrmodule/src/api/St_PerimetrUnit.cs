/*
 * Describes one unit as a tree node: its type, id, name, status, free-form settings and child
 * units.
 */
using System.Collections.Generic;

namespace dralaria.driver.st_perimetr.module.api;

public class St_PerimetrUnit
{
    public string Type {get; set; }
    public string Id { get; set; }
    public string Name { get; set; }
    public string Status{ get; set; }
    public Dictionary<string, object> Settings { get; set; }
    public List<St_PerimetrUnit> Children { get; set; }
}
