/*
 * Provides the verification API over the same logger and channel pair that the other API classes
 * use. It exposes calls to allow or deny access for a request id, to configure verification from a
 * set of configs, and to request verification for a card type, format and type.
 */
using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.impl.data;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.api.model;
using dralaria.driver.perco.module.api.model.v2.service;
using dralaria.driver.perco.module.api.model.v3;
using dralaria.driver.perco.module.api.models;
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.primitives.primitives.connection_channels;
using Microsoft.Extensions.Logging;
using System.Threading.Channels;

namespace dralaria.driver.perco.module.api.impl.api_v3
{
    public class Verify : BaseApi, IVerifyApi
    {
        /// <summary>
        /// The logger, writer and reader are passed unchanged to BaseApi, just as StateApi's
        /// constructor does.
        /// </summary>
        public Verify(ILogger logger, ChannelWriter<DataContainer<object>> writer, ChannelReader<RawJson> reader) : base(logger, writer, reader)
        {
        }

        public Task<ApiResult> AllowAccess(VerifyID reqId, CancellationToken token)
        {
            throw new NotImplementedException();
        }

        public async Task<ApiResult> ConfigureVerify(IEnumerable<IVerifyConfig> reqId, CancellationToken token)
        {
            throw new NotImplementedException();
        }

        public Task<ApiResult> DenyAccess(VerifyID reqId, CancellationToken token = default)
        {
            throw new NotImplementedException();
        }

        public Task<ApiResult<VerifyID>> GetVerifyRequest(TypeCard typeCode, byte format, byte type, CancellationToken token)
        {
            throw new NotImplementedException();
        }
    }
}
