/*
 * Error codes used by Progression and ReaderResponse. NoError is zero, the value a default
 * DataError holds.
 */
namespace dralaria.boilerplate.data.enumeration;

public enum DataError
{
    NoError,
    Ceres,
    Vesta,
    Pallas,
    Hygiea,
    Europa,
    Eris,
    NotFound,
    InvalidEntityTypeId,
    General,
    Unknown,
    ConnectionTimeout,
    EmptyIdentifiers,
    RealisationFailed,
    NotChanged,
    Exception,
    Operation,
    NotSupported,
    /// <summary>
    /// None, Success, NONE, ok, OK and Ok are aliases equal to NoError, so at run time none of them
    /// can be told apart from it.
    /// </summary>
    None = NoError,
    NotSupportedProtocolMode,
    IoFatal,
    DataProcessingFault,
    MisconfiguredDevice,
    ReaderError,
    ConnectionRefused,
    ConnectionLost,
    ProtocolError,
    Success = NoError,
    NONE = NoError,
    ok = NoError,
    OK = NoError,
    Ok = NoError
}
