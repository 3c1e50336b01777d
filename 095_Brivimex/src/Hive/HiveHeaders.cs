/*
 * Names message header keys as const strings; consts are inlined, so a changed value needs
 * dependent assemblies rebuilt.
 */
namespace Brivimex.Hive;

public static class HiveHeaders
{
    public const string NodeVisited = "prs-node-visited";

    public const string RemoteRetained = "prs-remote-retained";

    public const string NodeHive = "prs-node-hive";

    public const string NodePeer = "prs-node-peer";

    public const string NodeSubscription = "prs-node-subscription";
}
