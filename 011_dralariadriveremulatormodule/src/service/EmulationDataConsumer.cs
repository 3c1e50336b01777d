/*
 * Emulates a data consumer that only logs changes. Update names the record from whichever of the
 * old or new value is present, logs an upsert or deletion, waits half a second and reports
 * success. Upload yields simulated progress in 5-point steps every 30 seconds, then a final
 * completed report.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;

namespace dralaria.driver.emulator.module.service;

public class EmulationDataConsumer : IDataConsumer
{
    string _uid;
    ILogger _logger;
    
    public EmulationDataConsumer(string Uid, ILogger Logger)
    {
        _uid = Uid;
        _logger = Logger;
    }
    
    public async Task<DataError> Update<T>(
        T? oldOne,
        T? newOne,
        CancellationToken token)
    {
        // The old value is preferred, so a deletion still names the removed record; if both are
        // null the name falls to Unknown.
        var one = oldOne ?? newOne;
        // A null new value counts as a deletion, even when the old value is null too.
        var isDelete = newOne == null;
        string name;
        if (one as Person is { } p)
        {
            name = "Person " + p.Uid;
        }
        else if (one as Level is { } l)
        {
            name = "Level " + l.Uid;
        }
        else if (one as Timezone is { } t)
        {
            name = "Timezone " + t.Uid;
        }
        else
        {
            name = "Unknown";
        }
        
        _logger.LogDebug($"[Emulator DC][{_uid}] {(isDelete ? "DELETED" : "UPSERT")} {name}");
        
        // Cancelling the token makes this throw rather than return an error code.
        await Task.Delay(500, token);
        
        return DataError.ok;    
    }

    public async IAsyncEnumerable<Progression> Upload([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        //imitate long operation
        float progress = 0f;
        // Reports 0, 5, … 95 as unfinished (20 reports, about ten minutes of delays), then 100 as
        // complete.
        while (progress < 100)
        {
            yield return new Progression(progress, false, DataError.ok);
            await Task.Delay(TimeSpan.FromSeconds(30), token);
            token.ThrowIfCancellationRequested();
            progress += 5;
        }
        yield return new Progression(100, true, DataError.ok);
    }
}
