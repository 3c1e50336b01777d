/*
 * Push message with no data fields, whose command is always the fixed string "406".
 */
using dralaria.driver.zkteco.module.services.server;

namespace dralaria.driver.zkteco.module.services.server.models.requests;

record struct NotRegistredModel() : IPushMessage
{
    public string GetCommand()
    {
        return "406";
    }
}
