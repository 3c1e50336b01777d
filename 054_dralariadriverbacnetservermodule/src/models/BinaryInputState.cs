/*
 * Value record for one binary input: its instance number, its name and its online flag.
 */
namespace dralaria.driver.bacnet_server.module.models
{
    public record struct BinaryInputState (uint Instance, string Name, bool IsOnline);
}
