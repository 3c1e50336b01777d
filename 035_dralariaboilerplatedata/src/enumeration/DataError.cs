namespace dralaria.boilerplate.data.enumeration;

public enum DataError
{
    /// <summary>
    /// NoError is zero, so default(DataError) reports success.
    /// </summary>
    NoError,
    Ceres,
    Vesta,
    Pallas,
    Hygiea,
    Europa,
    Eris,
    Success = NoError,
    NONE = NoError,
    ok = NoError,
    NotFound,
    InvalidEntityTypeId
}
