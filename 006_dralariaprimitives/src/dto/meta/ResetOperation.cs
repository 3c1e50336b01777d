/*
 * Immutable value pairing an identifier with a display name.
 */
namespace dralaria.primitives.dto.meta;

public readonly record struct ResetOperation
{
    public string Id { get; init; } = "";

    public string DisplayName { get; init; } = "";

    /// <summary>
    /// Makes new ResetOperation() run the initializers and yield empty strings, while
    /// default(ResetOperation) still leaves both null.
    /// </summary>
    public ResetOperation()
    {
    }

    public ResetOperation(string id, string displayName)
    {
        Id = id;
        DisplayName = displayName;
    }
}
