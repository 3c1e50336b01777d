namespace dralaria.driver.vanderbilt.module.impl;

/// <summary>
/// UNKNOWN is the default value.
/// </summary>
public enum LinkState
{
	UNKNOWN,	// Unknown
	LINK_SET,	// Link is ok
	LINK_LOST	// Link is lost
}
