/*
 * Shared string constants, so every user of these literals refers to one definition.
 */
namespace dralaria.boilerplate.data.consts;

public static class DataFields
{
    public const string EXTERNAL_ID = "external_id";
    public const string PARENT_EXTERNAL_ID = "parent_external_id";
    public const string EXTERNAL_SOURCE = "dralaria_source";
}
