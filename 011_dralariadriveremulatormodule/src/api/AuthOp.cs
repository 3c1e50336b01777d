using Microsoft.AspNetCore.Http;

namespace dralaria.driver.emulator.module.api;

/// <summary>
/// Token check of the emulator's control API: a request passes when its Authorization header is
/// "Bearer " followed by the token of the device's server settings.
/// </summary>
internal class AuthOp(IHttpContextAccessor accessor)
{
    public ValueTask<bool> Authorize(string path, string tkn, CancellationToken token)
        => ValueTask.FromResult(accessor.HttpContext?.Request.Headers.Authorization.ToString() == $"Bearer {tkn}");
}
