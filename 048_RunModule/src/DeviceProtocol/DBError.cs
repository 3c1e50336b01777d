/*
 * Outcomes of a database operation: duplicate, not found, or undefined.
 */
namespace RunModule.DeviceProtocol
{
    enum DBError
    {
        Duplicate,
        IsNotFound,
        UndefinedBehavior
    }
}
