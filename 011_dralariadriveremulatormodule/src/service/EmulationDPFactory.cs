/*
 * Hands out emulator data processors: each call builds a new consumer or control reader, and
 * consumers share the factory's injected logger.
 */
using dralaria.boilerplate.data.service;

namespace dralaria.driver.emulator.module.service;

public class EmulationDPFactory(ILogger<EmulationDPFactory> _logger) : IFactoryDataProcessor
{
    /// <summary>
    /// Same string as the key EmulationDi uses for the emulator device controller.
    /// </summary>
    public string AsmName => "dralaria.driver.emulator";
    
    public IDataConsumer CreateConsumer(string uid)
        => new EmulationDataConsumer(uid, _logger);

        
    /// <summary>
    /// The uid is not passed on, so every reader behaves alike.
    /// </summary>
    public IControlReader CreateControlReader(string uid)
        => new EmulationControlReader();

    public IDataProvider<TData> CreateDataProvider<TData>(string uid)
    {
        throw new NotImplementedException();
    }
}
