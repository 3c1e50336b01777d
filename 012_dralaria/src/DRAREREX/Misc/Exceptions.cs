using System;

namespace DRAREREX.Misc
{
    /// <summary>
    /// Представляет исключение, которое вызывается в случае, когда не передан сервисный порт для клиента.
    /// </summary>
    public class CorePortNotSuppliedException : Exception
    {
        /// <summary>
        /// Thrown when no service port is supplied for the client.
        /// </summary>
        public CorePortNotSuppliedException()
        {
        }
    }

    /// <summary>
    /// Представляет исключение, которое вызывается в случае, создания клиента к ядру.
    /// </summary>
    public class ClientCreationNotImplementedException : Exception
    {
        /// <summary>
        /// Thrown when creating a client to the core is not implemented.
        /// </summary>
        public ClientCreationNotImplementedException()
        {
        }
    }

    /// <summary>
    /// Представляет исключение, которое вызывается в случае, калибровка клиента к ядру.
    /// </summary>
    public class ClientSetupNotImplementedException : Exception
    {
        /// <summary>
        /// Thrown when setting up a client to the core is not implemented.
        /// </summary>
        public ClientSetupNotImplementedException()
        {
        }
    }
}
