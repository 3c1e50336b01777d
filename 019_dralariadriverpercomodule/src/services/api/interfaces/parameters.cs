namespace dralaria.driver.perco.module.services.api.interfaces;

/// <summary>
/// Time is a byte, so callers must keep durations within 0 to 255 units.
/// </summary>
public record struct CommandReaderParameters(int Address, int Direction, byte Time);

public record struct CommandIOParameters(int Address, int Direction, byte Time);

public record struct CommandExecParameters(int Address, int Direction, byte Time);

/// <summary>
/// Record struct equality compares all six fields. Port is the controller's web port, where the
/// driver dials it.
/// </summary>
public record struct ConnectionSettings(string Address, string Password, string TypeDevice, bool IsServer, bool VerifyIsActive, int Port = 80);
