namespace dralaria.driver.forteza.module.interfaces;

/// <summary>
/// Number of the zone's line on its detector.
/// </summary>
public interface IFortezaLianaZone
{
	int LineAddress { get; set; }
}
