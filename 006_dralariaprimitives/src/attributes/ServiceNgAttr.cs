namespace dralaria.primitives.attributes;

/// <summary>
/// Names the client-side panel of a unit class: its token, full token, image and style.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class ServiceNgAttr(string ngToken, string ngTokenFull, string imageToken, string styleToken) : Attribute
{
    public string NgToken { get; } = ngToken;
    public string NgTokenFull { get; } = ngTokenFull;
    public string ImageToken { get; } = imageToken;
    public string StyleToken { get; } = styleToken;
}
