using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.extensions;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api
{
    internal partial class ConfigApi : IConfigApi
    {
        /// <summary>
        /// Converts the unit's settings to the device DTO and writes them through _rubezhApi. Every
        /// outcome is returned as a SetupConfigResult carrying the same unit, so callers can tell
        /// which unit failed without catching exceptions. Cancellation is only passed on to the
        /// device call.
        /// </summary>
        public async ValueTask<SetupConfigResult> SetupSuSettings(ISuUnit suUnit, CancellationToken token)
        {
            _logger.LogDebug(Driver.LogId, "[{0}] Setting up SU's settings", nameof(ConfigApi));

            // Arms are tried top to bottom and the first interface the unit implements wins. A
            // unit that implements several of these interfaces is therefore converted by the
            // earliest matching arm, so reordering arms can change which ToDto runs. New unit
            // types must get an arm here, or they are reported as unparseable.
            var suSettings = suUnit switch
            {
                ISuBcpUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuBra03Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSk01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNcTrain01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuUps07Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuCrd02Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNclb01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNced01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNcTrain02Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNccrd01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuCrd02KUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuPuo02Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuPu02Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuBis01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNcTrain03Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNcTrain04Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkau01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkusk01RUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuPu03Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuBos250Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuMicros102Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuPpo01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkup01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuPpd01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkas01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNced02Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkva01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuR020Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuDktpUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuPuo03Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSku01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkashUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuPpkpRubiconUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuBiuUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuKa2RubiconUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkkbUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuMbpsd01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuMbpkr03Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuMbpdu01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuKd2RubiconUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkpi01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuKa1RubiconMicroUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuKa2RubiconMiniUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuContactIdUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuKrladogaUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuPuo03RUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuTenzomUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuKa1AdapterUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuNevodUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuUps08Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuKa2Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkau03Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuKa3Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuAtbi01Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuBrexUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuNced06Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuOmegaPrismaUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuOmegaImpulsUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkas06Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuNcTrain01_16Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuIdpkr01DUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuBis02Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuMicros101Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuSkas06ModuleUnit suSettingsValue => suSettingsValue.ToDto(),
                ISuMbpsf04Unit suSettingsValue => suSettingsValue.ToDto(),
                ISuShkuUnit suSettingsValue => suSettingsValue.ToDto(),
                _ => null
            };

            // Every switch arm is typed only by its own ToDto, so the result is checked against
            // RubezhSu here. A unit type with no arm falls to null, and a ToDto whose result is
            // not a RubezhSu is treated the same way. Both end up as the parse failure below, not
            // as an exception.
            var suSettingsDto = suSettings as RubezhSu;

            // An unsupported or unconvertible unit never reaches the device, so nothing is written
            // for it.
            if (suSettingsDto is null)
            {
                // This path logs at warning level, while a device rejection logs at error level,
                // so the two failures can be told apart in the logs.
                _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse SU settings. Uid: {1}", nameof(ConfigApi), suUnit.Uid);

                var parseError = new ApiResult(false, "Failed to parse SU settings");
                return new SetupConfigResult(suUnit, parseError);
            }

            var setResult = await _rubezhApi.ChangeSuConfig(suSettingsDto, token);

            if (!setResult.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to change SU settings. Error: {1}", nameof(ConfigApi), setResult.Error);

                // The device's own result, with its error text, is passed back unchanged rather
                // than wrapped in a new message.
                return new SetupConfigResult(suUnit, setResult);
            }

            // Success carries an empty error string, so callers should check Success and not rely
            // on the error text.
            return new SetupConfigResult(suUnit, new ApiResult(true, ""));
        }
    }
}
