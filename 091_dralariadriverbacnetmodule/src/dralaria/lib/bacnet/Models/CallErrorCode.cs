namespace dralaria.lib.bacnet.Models;

/// <summary>
/// The error code of an API call's result; the failures carry their own negative codes.
/// </summary>
public static class CallErrorCode
{
    public const int Success = 0;
}
