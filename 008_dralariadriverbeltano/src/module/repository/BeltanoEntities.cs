/*
 * Plain classes that pair Beltano id strings with local uids. The context exposes tables for the
 * timezone and person classes.
 */
namespace dralaria.driver.beltano.module.repository;

public class BeltanoTimezoneEntity
{
    public string TimezoneUid { get; set; }

    public string StringBeltanoId { get; set; }

    public BeltanoTimezoneEntity()
    {
    }
}

public class BeltanoAccessPoint
{
    public string StringBeltanoId { get; set; }
    
    public string? Uid { get; set; }

    public BeltanoAccessPoint()
    {
    }
}

public class BeltanoAccessLevel
{
    public string? Uid { get; set; }

    public string? StringBeltanoId { get; set; }

    public BeltanoAccessPoint[]? AccessPoints { get; set; }
    
    public BeltanoAccessLevel()
    {
    }
}

public class BeltanoPersonEntity
{
    /// <summary>
    /// Primary key of the person table.
    /// </summary>
    public string StringBeltanoId { get; set; }

    public string Uid { get; set; }

    public BeltanoPersonEntity()
    {
    }
}
