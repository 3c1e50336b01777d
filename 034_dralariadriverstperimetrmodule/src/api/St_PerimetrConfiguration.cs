/*
 * Holds the top-level list of units, which starts empty so callers can add to it at once.
 */
using System.Collections.Generic;

namespace dralaria.driver.st_perimetr.module.api;

public class St_PerimetrConfiguration
{
    public List<St_PerimetrUnit> Units { get; set; }

    public St_PerimetrConfiguration()
    {
        Units = new List<St_PerimetrUnit>();
    }
}
