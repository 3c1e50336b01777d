/*
 * Represents an access level by name and converts it to the Level model.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.beltano.grpc.common;

namespace dralaria.driver.beltano.models;

public class BeltanoLevel
{
    public string Name { get; private set; }
    
    public BeltanoLevel(Level level)
    {
        
    }

    public BeltanoLevel(AcsAccessLevelSlimInfo level, AcsAccessPointSlimInfo[] points, AcsWeekFull[] weeks)
    {
        
    }

    /// <summary>
    /// Only Name carries over. The other Level arguments are an empty string, zero, no access
    /// points and an empty dictionary.
    /// </summary>
    public Level ToLevel() => new(string.Empty, 0, Name, Array.Empty<AccessPoint>(), new Dictionary<string, object>());
}
