/*
 * Contract for the authenticator: three asynchronous calls, each taking a command's arguments and
 * returning its response, and it is IDisposable, so it should be disposed when no longer needed.
 */
using Brivimex.Service.Authenticator.Commands;
using System;
using System.Threading.Tasks;

namespace Brivimex.Service.Authenticator
{
    public interface IAuthenticator : IDisposable
    {
        Task<AuthenticateResponse> Authenticate(AuthenticateArguments arguments);
        Task<BusAuthorizeResponse> BusAuthorize(BusAuthorizeArguments arguments);
        Task<PrincipalResolveResponse> PrincipalResolve(PrincipalResolveArguments arguments);
    }
}
