namespace dralaria.driver.zkteco.module.services.api.models;

/// <summary>
/// Structure to capture Zk device terminal events from a packet
/// </summary>
/// <param name="HeadLine">The HeadLine.</param>
/// <param name="InternalType">The InternalType.</param>
public record struct EventDetails(
	string HeadLine,
	string InternalType
) {
	/// <summary>
	/// Only an exact, case-sensitive match returns true; null or other values return false.
	/// </summary>
	public readonly bool IsUserDataNeeded => InternalType == "AX_ZK_PUSH_DOOR";
}
