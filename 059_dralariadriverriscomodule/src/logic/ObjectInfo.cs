using dralaria.driver.risco.module.protocol;


namespace dralaria.driver.risco.module.logic; //data-structure----------------------------------------------------------------------------------


// Base class for (multiple) objects within the control panel
public record ObjectInfo {
    /// <summary>
    /// Objects are numbered within the panel, and records with equal numbers are equal.
    /// </summary>
    public int Number { get; init; } = default;
}

// Identification info for a zone within the control panel
public record ZoneInfo : ObjectInfo { }
