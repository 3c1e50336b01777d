/*
 * Observes a stream of Person items and only writes logs. Each item's Uid is logged at information
 * level, and stream errors are logged at error level. Completion and disposal do nothing.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.beltano.module.consts;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.beltano.module.listeners;

public class BeltanoPersonImportListener : IDataListener<Person>
{
    private readonly ILogger _logger;
    
    public string AsmName => "dralaria.driver.beltano";
    
    public BeltanoPersonImportListener(ILogger<BeltanoPersonImportListener> logger)
    {
        _logger = logger;
    }

    public void Dispose()
    {
    }

    public void OnCompleted()
    {
    }

    public void OnError(Exception error)
    {
        // The exception message is passed as a message template, so any braces in it are read as
        // placeholders.
        _logger.LogError(BeltanoConsts.LogId, error.Message);
    }

    public void OnNext(Person person)
    {
       _logger.LogInformation(BeltanoConsts.LogId, "(OnNext). Uid = " + person.Uid);
    }
}
