using System.Runtime.CompilerServices;
using dralaria.driver.rubezh_08.module.services.api.device_api;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api;

internal partial class RubezhApi: IRubezhApi
{
    #region BCP methods

    /// <summary>
    /// Returns the panel's Ethernet settings as the BCP sub-service reports them. This facade
    /// neither checks nor changes the result.
    /// </summary>
    public async ValueTask<ApiResult<RubezhBcpEthernetData>> GetBcpEthernetData(CancellationToken token)
    {
        // The result is awaited and returned as it is, so a failed ApiResult or an exception
        // reaches the caller unchanged.
        return await _bcpApi.GetEthernetData(token);
    }
    
    #endregion

    #region Read config methods

    /// <summary>
    /// Чтение конфигурации скриптов
    /// </summary>
    /// <returns></returns>
    public async IAsyncEnumerable<ApiResult<RubezhScript>> GetScriptConfigs([EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var result in _scriptApi.GetConfig(token))
            yield return result;
    }

    /// <summary>
    /// Чтение конфигурации логических комманд
    /// </summary>
    /// <returns></returns>
    public async IAsyncEnumerable<ApiResult<RubezhInstruction>> GetInstructionConfigs(ushort scriptNumber, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var result in _instructionApi.GetConfig(scriptNumber, token))
            yield return result;
    }

    /// <summary>
    /// Чтение конфигурации слов
    /// </summary>
    /// <returns></returns>
    public async IAsyncEnumerable<ApiResult<RubezhWord>> GetWordConfigs([EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var result in _wordApi.GetConfig(token))
            yield return result;
    }

    /// <summary>
    /// Чтение конфигурации групп
    /// </summary>
    /// <returns></returns>
    public async IAsyncEnumerable<ApiResult<RubezhGroup>> GetGroupConfigs([EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var result in _groupApi.GetConfig(token))
            yield return result;
    }

    /// <summary>
    /// Чтение конфигурации зон
    /// </summary>
    /// <returns></returns>
    public async IAsyncEnumerable<ApiResult<RubezhZone>> GetZoneConfigs([EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var result in _zoneApi.GetConfig(token))
            yield return result;
    }

    /// <summary>
    /// Чтение конфигурации TCO
    /// </summary>
    /// <returns></returns>
    public async IAsyncEnumerable<ApiResult<RubezhTco>> GetTcoConfigs([EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var result in _tcoApi.GetConfig(token))
            yield return result;
    }

    /// <summary>
    /// Чтение конфигурации SU
    /// </summary>
    /// <returns></returns>
    public async IAsyncEnumerable<ApiResult<RubezhSu>> GetSuConfigs([EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var result in _suApi.GetConfig(token))
            yield return result;
    }

    /// <summary>
    /// Чтение конфигурации обучения
    /// </summary>
    /// <returns></returns>
    public async IAsyncEnumerable<ApiResult<Config>> GetTrainConfigs([EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var result in _trainApi.GetConfig(token))
            yield return result;
    }
        
    /// <summary>
    /// Чтение конфигурации обучения аналоговых с указанием среднего значения
    /// </summary>
    /// <returns></returns>
    public async IAsyncEnumerable<ApiResult<Config>> GetTrainAnalogConfigs([EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var result in _trainAnalogApi.GetConfig(token))
            yield return result;
    }

    #endregion

    #region Setup config methods 

    /// <summary>
    /// Задание параметров BCP доступа
    /// </summary>
    /// <param name="data"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> SetupBcpAccessSettings(RubezhBcpAccessData data, CancellationToken token)
    {
        // Each Setup method hands one settings block to the BCP sub-service and returns its
        // ApiResult unchanged. Nothing here checks the data or orders calls between blocks, so the
        // caller decides which blocks to send and in what order.
        return await _bcpApi.SetAccessData(data, token);
    }

    /// <summary>
    /// Задание параметров BCP принтера
    /// </summary>
    /// <param name="data"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> SetupBcpPrinterSettings(RubezhBcpPrinterData data, CancellationToken token)
    {
        return await _bcpApi.SetPrinterData(data, token);
    }

    /// <summary>
    /// Задание параметров BCP ПК
    /// </summary>
    /// <param name="data"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> SetupBcpPcSettings(RubezhBcpPcData data, CancellationToken token)
    {
        return await _bcpApi.SetPcData(data, token);
    }

    /// <summary>
    /// Задание параметров BCP RNet
    /// </summary>
    /// <param name="data"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> SetupBcpRNetSettings(RubezhBcpRNetData data, CancellationToken token)
    {
        return await _bcpApi.SetRNetData(data, token);
    }

    /// <summary>
    /// Задание параметров BCP пользователя
    /// </summary>
    /// <param name="data"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> SetupBcpUserSettings(RubezhBcpUserIdRecordData data, CancellationToken token)
    {
        return await _bcpApi.SetUserData(data, token);
    }

    /// <summary>
    /// Задание параметров BCP общих параметров
    /// </summary>
    /// <param name="data"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> SetupBcpCommonSettings(RubezhBcpCommonData data, CancellationToken token)
    {
        return await _bcpApi.SetCommonData(data, token);
    }

    /// <summary>
    /// Задание параметров BCP forcing pin-code
    /// </summary>
    /// <param name="data"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> SetupBcpForcingPinCodeSettings(RubezhBcpForcingPinCodeData data, CancellationToken token)
    {
        return await _bcpApi.SetForcingPinCodeData(data, token);
    }

    /// <summary>
    /// Задание параметров BCP extra параметров
    /// </summary>
    /// <param name="data"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> SetupBcpExtraSettings(RubezhBcpExtraData data, CancellationToken token)
    {
        return await _bcpApi.SetExtraData(data, token);
    }

    /// <summary>
    /// Задание сетевых параметров BCP 
    /// </summary>
    /// <param name="data"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> SetupBcpNetworkSettings(RubezhBcpNetworkData data, CancellationToken token)
    {
        return await _bcpApi.SetNetworkData(data, token);
    }

    /// <summary>
    /// Задание параметров BCP ethernet
    /// </summary>
    /// <param name="data"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> SetupBcpEthernetSettings(RubezhBcpEthernetData data, CancellationToken token)
    {
        return await _bcpApi.SetEthernetData(data, token);
    }

    /// <summary>
    /// Создание конфигурации TCO
    /// </summary>
    /// <param name="data"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> CreateTcoConfig(RubezhTco data, CancellationToken token)
    {
        // Create, Change and Delete for TCO all go to the same sub-service that also serves the
        // TCO state queries below.
        return await _tcoApi.CreateConfig(data, token);
    }

    /// <summary>
    /// Изменение конфигурации TCO
    /// </summary>
    /// <param name="data"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> ChangeTcoConfig(RubezhTco data, CancellationToken token)
    {
        return await _tcoApi.ChangeConfig(data, token);
    }

    /// <summary>
    /// Удаление конфигурации TCO
    /// </summary>
    /// <param name="tcoId"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> DeleteTcoConfig(TcoId tcoId, CancellationToken token)
    {
        return await _tcoApi.DeleteConfig(tcoId, token);
    }

    /// <summary>
    /// Создание конфигурации SU
    /// </summary>
    /// <param name="data"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> CreateSuConfig(RubezhSu data, CancellationToken token)
    {
        return await _suApi.CreateConfig(data, token);
    }

    /// <summary>
    /// Изменение конфигурации SU
    /// </summary>
    /// <param name="data"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> ChangeSuConfig(RubezhSu data, CancellationToken token)
    {
        return await _suApi.ChangeConfig(data, token);
    }

    /// <summary>
    /// Удаление конфигурации SU
    /// </summary>
    /// <returns></returns>
    public async ValueTask<ApiResult> DeleteSuConfig(HardwareId hardwareId, CancellationToken token)
    {
        // SU configs are deleted by HardwareId, while TCO configs are deleted by TcoId.
        return await _suApi.DeleteConfig(hardwareId, token);
    }
    #endregion

    #region Work with person

    /// <summary>
    /// Получение информации о пользователе
    /// </summary>
    /// <param name="number"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult<RubezhPerson>> GetPerson(CancellationToken token, ushort number)
    {
        // The token comes first in this facade's signature but second in the sub-service call.
        // Keep both orders as they are when editing, since a swap breaks the call.
        return await _userApi.Get(number, token);
    }

    /// <summary>
    /// Получение информации о всех пользователях
    /// </summary>
    /// <param name="token"></param>
    /// <returns></returns>
    public async IAsyncEnumerable<ApiResult<RubezhPerson>> GetPeople([EnumeratorCancellation] CancellationToken token)
    {
        // The EnumeratorCancellation attribute binds this token, so a token given through
        // WithCancellation also reaches GetAll and can stop the sub-service's reads.
        await foreach (var result in _userApi.GetAll(token))
        {
            // Items are passed through one by one as they arrive. Results are not buffered or
            // filtered, so failed ApiResult items reach the caller in sequence.
            yield return result;
        }
    }

    /// <summary>
    /// Создание пользователя
    /// </summary>
    /// <param name="token"></param>
    /// <param name="people"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> CreatePerson(CancellationToken token, params RubezhPerson[] people)
    {
        // With params, calling with only a token passes an empty array. This method forwards it as
        // it is and does not check for an empty or duplicate list.
        return await _userApi.Create(token, people);
    }

    /// <summary>
    /// Изменение информации о пользователе
    /// </summary>
    /// <param name="token"></param>
    /// <param name="people"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> UpdatePerson(CancellationToken token, params RubezhPerson[] people)
    {
        return await _userApi.Update(token, people);
    }

    /// <summary>
    /// Удаление пользователя
    /// </summary>
    /// <param name="token"></param>
    /// <param name="numbers"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> DeletePerson(CancellationToken token, params ushort[] numbers)
    {
        // Users are addressed by ushort number here, the same type GetPerson takes.
        return await _userApi.Delete(token, numbers);
    }

    /// <summary>
    /// Удаление всех пользователей
    /// </summary>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> DeleteAllPeople(CancellationToken token)
    {
        // Clears every user through the sub-service in one call, with no guard in this facade.
        return await _userApi.DeleteAll(token);
    }

    /// <summary>
    /// Получение состояния пользователя
    /// </summary>
    /// <param name="token"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult<UserState>> GetPersonState(CancellationToken token, ushort id)
    {
        // The sub-service takes the id before the token, the reverse of this method's parameters.
        return await _userApi.GetState(id, token);
    }

    /// <summary>
    /// Получение состояния пользователей
    /// </summary>
    /// <param name="token"></param>
    /// <param name="ids"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult<IReadOnlyCollection<UserState>>> GetPersonStates(CancellationToken token, params ushort[] ids)
    {
        // Passing no ids forwards an empty array. What comes back for it is decided by the
        // sub-service.
        return await _userApi.GetStates(ids, token);
    }

    /// <summary>
    /// Получение изменившихся состояний пользователей
    /// </summary>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult<IReadOnlyCollection<UserState>>> GetChangedPersonStates(CancellationToken token)
    {
        // Returns only the states the sub-service reports as changed. Unlike GetPersonStates, it
        // takes no ids.
        return await _userApi.GetChangedStates(token);
    }
    #endregion

    #region Work with Timezone

    /// <summary>
    /// Получение информации о всех таймзонах
    /// </summary>
    /// <param name="token"></param>
    /// <returns></returns>
    public async IAsyncEnumerable<ApiResult<RubezhTimezone>> GetTimezones([EnumeratorCancellation] CancellationToken token)
    {
        // Same pass-through pattern as GetPeople: the bound token reaches GetAll and each result
        // is yielded unchanged.
        await foreach (var result in _timezoneApi.GetAll(token))
        {
            yield return result;
        }
    }

    /// <summary>
    /// Создание таймзоны
    /// </summary>
    /// <param name="token"></param>
    /// <param name="timezones"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> CreateTimezone(CancellationToken token, params RubezhTimezone[] timezones)
    {
        return await _timezoneApi.Create(token, timezones);
    }

    /// <summary>
    /// Изменение информации о таймзоне
    /// </summary>
    /// <param name="token"></param>
    /// <param name="timezones"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> UpdateTimezone(CancellationToken token, params RubezhTimezone[] timezones)
    {
        return await _timezoneApi.Update(token, timezones);
    }

    /// <summary>
    /// Удаление таймзоны
    /// </summary>
    /// <param name="token"></param>
    /// <param name="numbers"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> DeleteTimezone(CancellationToken token, params byte[] numbers)
    {
        // Timezones are addressed by byte numbers, unlike users, which take ushort.
        return await _timezoneApi.Delete(token, numbers);
    }

    /// <summary>
    /// Удаление всех таймзон
    /// </summary>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> DeleteAllTimezones(CancellationToken token)
    {
        return await _timezoneApi.DeleteAll(token);
    }
    #endregion

    #region Work with Right

    /// <summary>
    /// Получение информации о всех доступах
    /// </summary>
    /// <param name="token"></param>
    /// <returns></returns>
    public async IAsyncEnumerable<ApiResult<RubezhRight>> GetAccessLevels([EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var result in _accessLevelApi.GetAll(token))
        {
            yield return result;
        }
    }

    /// <summary>
    /// Создание доступа
    /// </summary>
    /// <param name="token"></param>
    /// <param name="timezones"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> CreateAccessLevel(CancellationToken token, params RubezhRight[] timezones)
    {
        // The parameter is named timezones but holds access levels. It is forwarded as given.
        return await _accessLevelApi.Create(token, timezones);
    }

    /// <summary>
    /// Изменение информации о доступе
    /// </summary>
    /// <param name="token"></param>
    /// <param name="timezones"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> UpdateAccessLevel(CancellationToken token, params RubezhRight[] timezones)
    {
        return await _accessLevelApi.Update(token, timezones);
    }

    /// <summary>
    /// Удаление доступа
    /// </summary>
    /// <param name="token"></param>
    /// <param name="numbers"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> DeleteAccessLevel(CancellationToken token, params byte[] numbers)
    {
        // Access levels are also addressed by byte numbers.
        return await _accessLevelApi.Delete(token, numbers);
    }

    /// <summary>
    /// Удаление всех доступов
    /// </summary>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult> DeleteAllAccessLevels(CancellationToken token)
    {
        return await _accessLevelApi.DeleteAll(token);
    }
    #endregion

    #region Work with Tco and Su

    /// <summary>
    /// Получение состояния аналогов TCO
    /// </summary>
    /// <param name="token"></param>
    /// <param name="ids"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult<IReadOnlyCollection<TcoAnalog>>> GetTcoAnalogStates(CancellationToken token, params TcoId[] ids) 
    {
        // With no ids, an empty TcoId array goes to the sub-service.
        return await _tcoApi.GetAnalogStates(ids, token);
    }

    /// <summary>
    /// Получение изменившихся состояний аналогов TCO
    /// </summary>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult<IReadOnlyCollection<TcoAnalog>>> GetChangedTcoAnalogStates(CancellationToken token) 
    {
        return await _tcoApi.GetChangedAnalogStates(token);
    }

    /// <summary>
    /// Получение состояния TCO
    /// </summary>
    /// <param name="token"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult<TcoState>> GetTcoState(CancellationToken token, TcoId id) 
    {
        return await _tcoApi.GetState(id, token);
    }
    /// <summary>
    /// Получение состояний TCO
    /// </summary>
    /// <param name="token"></param>
    /// <param name="ids"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult<IReadOnlyCollection<TcoState>>> GetTcoStates(CancellationToken token, params TcoId[] ids) 
    {
        return await _tcoApi.GetStates(ids, token);
    }

    /// <summary>
    /// Получение изменившихся состояний TCO
    /// </summary>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult<IReadOnlyCollection<TcoState>>> GetChangedTcoStates(CancellationToken token) 
    {
        return await _tcoApi.GetChangedStates(token);
    }

    /// <summary>
    /// Получение состояния SU
    /// </summary>
    /// <param name="token"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult<SuState>> GetSuState(CancellationToken token, HardwareId id) 
    {
        // SU state is queried by HardwareId, the same key used to delete an SU config.
        return await _suApi.GetState(id, token);

    }

    /// <summary>
    /// Получение изменившихся состояний SU
    /// </summary>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<ApiResult<IReadOnlyCollection<SuState>>> GetChangedSuStates(CancellationToken token) 
    {
        return await _suApi.GetChangedStates(token);
    }
    #endregion

    /// <summary>
    /// Uniq id for transaction
    /// </summary>
    /// <returns></returns>
    private static string NewRequestId()
    {
        return Guid.NewGuid().ToString("N")[..11];
    }
}
