/*
 * Declares the synchronous commands sent to a controller: reading and setting its clock, and
 * driving doors, reader-side doors, inputs and outputs by number. Each command returns a
 * CommandResult and takes a cancellation token.
 */
using dralaria.driver.hikvision.acs.module.api.models;

namespace dralaria.driver.hikvision.acs.module.api.interfaces;

/// <summary> controller commands </summary>
internal interface ICommandApi
{
    CommandResult GetTime(CancellationToken token);

    CommandResult SetTime(DateTime time, CancellationToken token);

    CommandResult DoorOpen(int number, CancellationToken token);

    CommandResult DoorClose(int number, CancellationToken token);

    CommandResult DoorRemainOpen(int number, CancellationToken token);

    CommandResult DoorRemainClose(int number, CancellationToken token);

    /// <summary>
    /// These four take a reader number, not the door number the Door methods above expect.
    /// </summary>
    CommandResult ReaderDoorClose(int readerNumber, CancellationToken token);

    CommandResult ReaderDoorOpen(int readerNumber, CancellationToken token);

    CommandResult ReaderDoorRemainClose(int readerNumber, CancellationToken token);

    CommandResult ReaderDoorRemainOpen(int readerNumber, CancellationToken token);

    CommandResult InputArm(int number, CancellationToken token);

    CommandResult InputDisarm(int number, CancellationToken token);

    CommandResult OutputOn(int number, CancellationToken token);

    CommandResult OutputOff(int number, CancellationToken token);
}
