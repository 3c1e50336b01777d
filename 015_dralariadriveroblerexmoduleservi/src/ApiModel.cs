/*
 * Value-type records with value equality that identify networks and layers by integer addresses.
 */
namespace dralaria.driver.oblerex.module.services.api {

    internal record struct NetworkModel(int Address, string Name);

    /// <summary>
    /// Ties a layer's address to its network and panel addresses.
    /// </summary>
    internal record struct LayerModel(int Address, int NetworkAddress, int PanelAddress);

}
