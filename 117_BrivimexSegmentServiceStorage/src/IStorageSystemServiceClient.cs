using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;
using Brivimex.Mifare;
using Brivimex.QR.Abstractions;
using Brivimex.Segment.Service.Storage.System.Commands.Mifare;
using Brivimex.Segment.Service.Storage.System.Commands.QR;
using Brivimex.Segment.Service.Storage.System.Events;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
    /// <summary>
    /// Contract for system settings of the storage service: contactless-card controller settings
    /// and the keys and configuration of QR readers. Setting controller values only starts a
    /// background process; the result of the call is an acknowledgement, and completion is
    /// signalled by the matching event below. A client should start a new set of a given kind only
    /// after the event for its previous request has arrived, and should read the applied values
    /// back with the matching Get call once it does. The QR calls differ: they return generated
    /// codes, keys or configuration directly, and no change events are offered for them.
    /// </summary>
    public interface IStorageSystemServiceClient : IRemoteEndpoint
    {
        #region Client Handlers

        /// <summary>
        /// Signalled when a background set of the controller encryption settings has finished. Both
        /// MifareSecuritySettingsSetup, which takes no settings, and MifareSecuritySettingsSet,
        /// which takes explicit ones, complete through this one event, so a client cannot tell from
        /// the event alone which of the two calls it belongs to.
        /// </summary>
        IDeliverySubscription<MifareSecuritySettingsModifiedEvent> MifareSecuritySettingsModified { get; }
        /// <summary>
        /// Signalled when a background set of the controller working mode has finished.
        /// MifareWorkingModeSettingsSet takes MifareReadSettings, the same type that
        /// MifareWorkingModeSettingsGet returns, so a value read can be changed and sent back.
        /// </summary>
        IDeliverySubscription<MifareWorkingModeSettingsModifiedEvent> MifareWorkingModeSettingsModified { get; }
        /// <summary>
        /// Signalled when a background set of the controller personalization settings has finished.
        /// Until then MifarePersonalizationSettingsGet may still return the previous values, so
        /// reading before the event gives no proof that the new settings were applied.
        /// </summary>
        IDeliverySubscription<MifarePersonalizationSettingsModifiedEvent> MifarePersonalizationSettingsModified { get; }

        #endregion

        #region Mifare

        /// <summary>
        /// Получить текущие настройки режима работы контроллера Mifare 
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<MifareReadSettings>> MifareWorkingModeSettingsGet(RequestParameters parameters = null);

        /// <summary>
        /// Получить текущие настройки шифрования контроллера Mifare
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<MifareSecuritySettings>> MifareSecuritySettingsGet(RequestParameters parameters = null);

        /// <summary>
        /// Инициировать установку настроек шифрования контроллера Mifare.
        /// 1. Процесс установки настроек осуществляется в фоне.
        /// 2. После завершения процесса устанвки настроек сигнализируется событие MifareSecuritySettingsModified.
        /// 3. По событию о завершении процесса клиент можно запросить установленные значения.
        /// 4. Диспетчер того, что настройки установлены, является событие. Клиент может инициировать установку 
        /// только если предыдущий запрос установки был завершен, т.е. клиент сформировал запрос событие 
        /// MifareSecuritySettingsModified.
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<MifareSecuritySettingsSetResponse>> MifareSecuritySettingsSetup(
            RequestParameters parameters = null);

        /// <summary>
        /// Инициировать установку настроек режима работы контроллера Mifare.
        /// 1. Процесс установки настроек осуществляется в фоне.
        /// 2. После завершения процесса устанвки настроек сигнализируется событие MifareWorkingModeSettingsModified.
        /// 3. По событию о завершении процесса клиент можно запросить установленные значения.
        /// 4. Диспетчер того, что настройки установлены, является событие. Клиент может инициировать установку 
        /// только если предыдущий запрос установки был завершен, т.е. клиент сформировал запрос событие 
        /// MifareWorkingModeSettingsModified.
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<MifareWorkingModeSettingsSetResponse>> MifareWorkingModeSettingsSet(
            MifareReadSettings settings, RequestParameters parameters = null);

        /// <summary>
        /// Инициировать установку настроек шифрования контроллера Mifare.
        /// 1. Процесс установки настроек осуществляется в фоне.
        /// 2. После завершения процесса устанвки настроек сигнализируется событие MifareSecuritySettingsModified.
        /// 3. По событию о завершении процесса клиент можно запросить установленные значения.
        /// 4. Диспетчер того, что настройки установлены, является событие. Клиент может инициировать установку 
        /// только если предыдущий запрос установки был завершен, т.е. клиент сформировал запрос событие 
        /// MifareSecuritySettingsModified.
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<MifareSecuritySettingsSetResponse>> MifareSecuritySettingsSet(MifareSecuritySettings settings,
            RequestParameters parameters = null);

        /// <summary>
        /// Получить текущие настройки персонализации контроллера Mifare 
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<MifarePersonalization>> MifarePersonalizationSettingsGet(RequestParameters parameters = null);

        /// <summary>
        /// Инициировать установку настроек персонализации контроллера Mifare.
        /// 1. Процесс установки настроек осуществляется в фоне.
        /// 2. После завершения процесса устанвки настроек сигнализируется событие 
        /// MifarePersonalizationSettingsModified.
        /// 3. По событию о завершении процесса клиент можно запросить установленные значения.
        /// 4. Диспетчер того, что настройки установлены, является событие. Клиент может инициировать установку 
        /// только если предыдущий запрос установки был завершен, т.е. клиент сформировал запрос событие 
        /// MifarePersonalizationSettingsModified.
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<MifarePersonalizationSettingsSetResponse>> MifarePersonalizationSettingsSet(
            MifarePersonalization settings, RequestParameters parameters = null);

        #endregion

        #region QR

        /// <summary>
        /// Сгенерировать код, записывающий в считыватель ключ шифрования.
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<QRCode>> QRCodeForChangeKeyFromDefaultToCurrentGenerate(RequestParameters parameters = null);

        /// <summary>
        /// Сгенерировать код, записывающий в считыватель ключ шифрования, установленный по умолчанию. 
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<QRCode>> QRCodeForChangeKeyFromCurrentToDefaultGenerate(RequestParameters parameters = null);

        /// <summary>
        /// Сгенерировать код, записывающий в считыватель конфигурацию считывателя QR-кодов.
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<QRCode>> QRCodeForReaderConfigurationGenerate(RequestParameters parameters = null);

        /// <summary>
        /// Получить конфигурацию считывателя QR-кодов, установленную по умочанию
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<ReaderConfiguration>> QRReaderConfigurationGet(RequestParameters parameters = null);

        /// <summary>
        /// Получить ключ шифрования для считывателя QR-кодов, установленный по умочанию
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<SecureKey>> QRSecureKeyDefaultGet(RequestParameters parameters = null);

        /// <summary>
        /// Получить ключ шифрования для считывателя QR-кодов, установленный добавления нового ключа считывателя
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<SecureKey>> QRSecureKeyGet(RequestParameters parameters = null);

        /// <summary>
        /// Установить конфигурацию считывателя QR-кодов.
        /// </summary>
        /// <param name="arguments"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<QRReaderConfigurationSetResponse>>
            QRReaderConfigurationSet(QRReaderConfigurationSetArguments arguments, RequestParameters parameters = null);

        /// <summary>
        /// Установить ключ шифрования для считывателя QR-кодов.
        /// </summary>
        /// <param name="arguments"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<QRSecureKeySetResponse>>
            QRSecureKeySet(QRSecureKeySetArguments arguments, RequestParameters parameters = null);

        #endregion
    }
}
