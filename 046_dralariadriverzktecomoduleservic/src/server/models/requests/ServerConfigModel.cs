using dralaria.driver.zkteco.module.services.server.models.requests;

namespace dralaria.driver.zkteco.module.services.server.models.requests
{
    /// <summary>
    /// Configuration returned to a terminal when it connects. Only SessionId and PushVersion must
    /// be supplied; every other value has a default.
    /// </summary>
    internal record struct ServerConfigModel(
        string SessionId,
        string PushVersion,
        string ServerVersion = "1.0.0",
        string ServerName = "DralaRia",
        int ErrorDelay = 15,
        int RequestDelay = 1,
        string TransTimes = "00:00;14:00",
        int TransInterval = 1,
        string TransTables = "User\tTransaction",
        int Realtime = 1,
        int TimeoutSec = 10,
        string BioPhotoFun = "1",
        string BioDataFun = "1",

        // Device will process biometric template if this parameter's value of the correlativeposition is '1
        string MultiBioDataSupport = "1:1:1:1:1:1:1:1:1:1",
        string MultiBioPhotoSupport = "1:1:1:1:1:1:1:1:1:1",
        int QRCodeDecryptType = 2,

        // can support three encryption methods: 
        // (1) 0: No encryption 
        // (2) 1: Direct encryption using the customer-defined key 
        // (3) 2: Signature encryption using 16-byte hexadecimal key value. 
        // To reset to normal, please use 'AdminCmd'
        string QRCodeDecryptKey = "00000000000000000000000000000000") : IPushMessage
    {
        /// <summary>
        /// One key=value per line joined by \n with no trailing newline. The property SessionId is
        /// sent under the key SessionID, and TransTables keeps its tab between User and
        /// Transaction.
        /// </summary>
        public string GetCommand()
                    => $"ServerVersion={ServerVersion}\nServerName={ServerName}\nErrorDelay={ErrorDelay}\nPushVersion={PushVersion}\n" +
                $"RequestDelay={RequestDelay}\nTransTimes={TransTimes}\nTransInterval={TransInterval}\nTransTables={TransTables}\nRealtime={Realtime}\n" +
                $"SessionID={SessionId}\nTimeoutSec={TimeoutSec}\nMultiBioDataSupport={MultiBioDataSupport}\nMultiBioPhotoSupport={MultiBioPhotoSupport}\n" +
                $"QRCodeDecryptType={QRCodeDecryptType}\nQRCodeDecryptKey={QRCodeDecryptKey}";
    }
}
