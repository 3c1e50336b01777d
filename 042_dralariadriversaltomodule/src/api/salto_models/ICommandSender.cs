/*
 * Receives command results, as CommandArgs, for the implementer to handle.
 */
namespace dralaria.driver.salto.module.api.salto_models;

public interface ICommandSender
{
    void ProcessResponse(CommandArgs cmdArgs);
}
