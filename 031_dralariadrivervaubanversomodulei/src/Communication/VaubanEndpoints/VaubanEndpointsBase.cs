/*
 * Shared base for the endpoint groups: holds the client, logger and hashing helper, and provides
 * session login and logout. Derived classes pass LoginAsync as the retry action, so a session
 * refused with 403 is renewed before the request is resent.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using dralaria.driver.vauban_verso.module.impl.Entities;
using dralaria.driver.vauban_verso.module.impl.Helpers.Interfaces;

namespace dralaria.driver.vauban_verso.module.impl.Communication.VaubanEndpoints
{
    internal class VaubanEndpointsBase
    {
        protected readonly IClient _client;
        protected readonly ILogger _logger;
        protected readonly IMd5HashingHelper _encryptionHelper;


        public VaubanEndpointsBase(IClient client, ILogger logger, IMd5HashingHelper encryptionHelper)
        {
            _client = client;
            _logger = logger;
            _encryptionHelper = encryptionHelper;

        }


        public async Task<HttpStatusCode> LoginAsync(Server server)
        {
            try
            {
                // The credential string is Login, "#", Password and a trailing "&". Only its hash
                // is sent, while UserName goes in plain.
                var rawLogin = server.Login + "#" + server.Password + "&";

                var hashedLogin = await _encryptionHelper.HashAsync(rawLogin);

                var requestQueryParams = new Dictionary<string, string>() {
                { "UserName", server.Login },
                { "Credentials",  hashedLogin },
                { "SessionTimeout",  server.AuthenticationTimeInSeconds.ToString() },
                };


                // Sent with no retry action, so a 403 on login itself is returned as is rather
                // than triggering another login.
                return await _client.SendRequestAsync(new HttpRequestData()
                {
                    Path = server.Path + "/Authentification",
                    QueryParameters = requestQueryParams
                });
            }
            catch (Exception ex)
            {
                _logger.LogError($"Login error - {ex.Message} || {ex.InnerException}");
                return HttpStatusCode.InternalServerError;
            }
        }

        /// <summary>
        /// Takes a base path rather than a Server and calls "/SessionEnd" without a retry action;
        /// errors come back as 500.
        /// </summary>
        public async Task<HttpStatusCode> EndSessionAsync(string path)
        {
            try
            {

                return await _client.SendRequestAsync(new HttpRequestData() { Path = path + "/SessionEnd" });
            }
            catch (Exception ex)
            {
                _logger.LogError($"EndSession error - {ex.Message} || {ex.InnerException}");
                return HttpStatusCode.InternalServerError;
            }
        }
    }
}
