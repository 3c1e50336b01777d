/*
 * Identifier strings for the root, branch, door, input, output, controller and reader object
 * types, all built on one shared prefix.
 */
namespace dralaria.driver.solderel.module.consts;

internal static class Objects
{
    internal const string ROOT = "DRALARIA_SOLDEREL";
    internal const string BRANCH = "DRALARIA_SOLDEREL_BRANCH";
    internal const string DOOR = "DRALARIA_SOLDEREL_DOOR";
    internal const string INPUT = "DRALARIA_SOLDEREL_INPUT";
    internal const string OUTPUT = "DRALARIA_SOLDEREL_OUTPUT";
    internal const string CONTROLLER = "DRALARIA_SOLDEREL_CONTROLLER";
    internal const string READER = "DRALARIA_SOLDEREL_READER";
}
