namespace dralaria.lib.am.client.module.access_manager.extensions;

/// <summary>
/// Value of an extended parameter that the access manager sent with no value set.
/// </summary>
public record EmptyParamValue;
