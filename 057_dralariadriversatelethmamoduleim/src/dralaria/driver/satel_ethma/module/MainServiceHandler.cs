/*
 * Routes a Msg to a MainService operation, first by its source type and then by its action string.
 * HandleMainServiceAction is the entry point and picks one of three private handlers. Those
 * handlers cover the TCP connection, the ETHM-A module and its child units. A source type or
 * action that matches no case calls nothing.
 */
using dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;
using dralaria.driver.satel_ethma.module.impl.Services;

namespace dralaria.driver.satel_ethma.module;

internal static class MainServiceHandler
{
    #region ProtectedMethods

    private static void HandleSatelEthmaConnectionSetupReact(Msg react, MainService mainService)
    {
        switch (react.Action)
        {
            // INIT and SET_PARAMS both start the TCP connection from the message, so a parameter
            // change goes through the same start path as initialization.
            case "INIT":
            case "SET_PARAMS":
                mainService.StartTCPConnection(react);

                break;
            case "DELETE":
            case "DISABLE_OBJ":
                mainService.DisableTCPConnection();

                break;
        }
    }

    private static void HandleSatelEthmaReact(Msg react, MainService mainService)
    {
        switch (react.Action)
        {
            case "INIT":
                mainService.CreateEthmaModule(react);
                break;

            // Here SET_PARAMS updates parameters instead of restarting anything, while DISABLE_OBJ
            // and DELETE both remove the module.
            case "SET_PARAMS":
                mainService.SetParameters(react);
                break;

            case "DISABLE_OBJ":
            case "DELETE":
                mainService.RemoveEthmaModule(react);
                break;
        }
    }

    private static void HandleEthmaChildReact(Msg react, MainService mainService)
    {
        switch (react.Action)
        {
            case "SET_PARAMS":
                mainService.SetParameters(react);
                break;
            case "DELETE":
                mainService.RemoveEthmaChild(react);
                break;
            case "INIT":
                mainService.CreateEthmaChild(react);
                break;
            case "CLEAR_ALARM":
                mainService.ClearChildAlarm(react);
                break;
            // BLOCK_IO and ENABLE_IO share Block, passing true to block and false to enable.
            case "BLOCK_IO":
                mainService.Block(react, true);
                break;
            case "ENABLE_IO":
                mainService.Block(react, false);
                break;
        }
    }

    public static void HandleMainServiceAction(Msg msg, MainService mainService)
    {
        switch (msg.SourceType)
        {
            case "SATEL_ETHMA_CONNECTION_SERVICE":
                HandleSatelEthmaConnectionSetupReact(msg, mainService);

                break;
            case "SATEL_ETHMA":
                HandleSatelEthmaReact(msg, mainService);

                break;
            // The four child source types share one handler, so each accepts the same set of
            // actions.
            case "SATEL_ETHMA_INPUT":
            case "SATEL_ETHMA_OUTPUT":
            case "SATEL_ETHMA_ONE_WIRE":
            case "SATEL_ETHMA_INPUT_AC":
                HandleEthmaChildReact(msg, mainService);

                break;
        }
    }

    #endregion
}
