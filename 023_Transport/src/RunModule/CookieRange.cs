namespace RunModule;

/// <summary>
/// Log event ids of the drivers; the panel driver logs under its own.
/// </summary>
internal enum CookieRange
{
	RBCR = 120
}
