/*
 * Checks three parts of the SoldeRel driver. The first is how ApiResult reads a JSON answer
 * together with the HTTP success flag. The second is how status records map to unit state strings
 * and settings. The third is how the repository stores and updates devices and branches in a
 * SQLite file inside a fresh temporary folder. Each test builds its own objects, so the tests
 * share no state.
 */
using dralaria.driver.solderel.module.api;
using dralaria.driver.solderel.module.api.models;
using dralaria.driver.solderel.module.api.models.data_contracts;
using dralaria.driver.solderel.module.api.models.data_contracts.security;
using dralaria.driver.solderel.module.services;
using dralaria.driver.solderel.module.utils;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.solderel.tests;

/// <summary>
/// The web service's answers as the driver reads them, and the status records as it turns them into
/// unit states and settings.
/// </summary>
public class SoldeRelRulesTests
{
    [Fact]
    public void An_answer_fails_on_its_error_code_or_its_http_status()
    {
        // The first argument is passed as null here; the answer is read from the JSON text and the
        // HTTP success flag. ErrorCode 0 with a successful status gives Success true and Result
        // 42.
        var ok = ApiResult<long>.Deserialize(null!, """{"Result": 42, "ErrorCode": 0}""", true);
        Assert.Equal((42L, true), (ok.Result, ok.Success));
        // A nonzero ErrorCode makes Success false even though the HTTP flag is true, and both the
        // code and the message are kept.
        var refused = ApiResult<int>.Deserialize(null!, """{"ErrorCode": 2, "Error": "Door not found"}""", true);
        Assert.Equal((false, 2, "Door not found"), (refused.Success, refused.ErrorCode, refused.Error));
        // Here only the HTTP flag is false and the body has no ErrorCode, which is enough for
        // Success to be false; Result stays null.
        var failed = ApiResult<AlarmLog[]>.Deserialize(null!, """{"Result": null, "Error": "Internal"}""", false);
        Assert.Equal((false, (AlarmLog[]?)null), (failed.Success, failed.Result));
    }

    [Fact]
    public void Status_records_give_the_states_of_their_units()
    {
        var door = new DoorStatusInfo { ID = 3, DoorName = "Gate", DoorStatus = true, LockStatus = 1 };
        // DoorStatus true reads as OPEN and LockStatus 1 as LOCKED. The door state always comes
        // first and the lock state second.
        Assert.Equal(["OPEN", "LOCKED"], door.GetDoorNode([]).States);
        // In the copy made by `with`, DoorStatus false gives CLOSED and LockStatus 0 gives NORMAL.
        Assert.Equal(["CLOSED", "NORMAL"], (door with { DoorStatus = false, LockStatus = 0 }).GetDoorNode([]).States);
        // LockStatus 2 gives UNLOCKED in the lock slot.
        Assert.Equal("UNLOCKED", (door with { LockStatus = 2 }).GetDoorNode([]).States[1]);
        // InputStatus 1 maps to ACTIVATED and OutputStatus -1 maps to DISABLED.
        var io = new IOStatus { ID = 5, InputStatus = 1, OutputStatus = -1 };
        Assert.Equal(["ACTIVATED"], io.GetInputNode().States);
        Assert.Equal(["DISABLED"], io.GetOutputNode().States);
        // The controller status text is matched without regard to case, so "connected" gives
        // CONNECTED, while "Offline" gives DISCONNECTED.
        Assert.Equal("CONNECTED", new ControllerDetails { ControllerStatus = "connected" }.GetControllerNode().States[0]);
        Assert.Equal("DISCONNECTED", new ControllerDetails { ControllerStatus = "Offline" }.GetControllerNode().States[0]);
        // The reader's direction setting depends on the case of ReaderType: "In" gives 0 and "in"
        // gives 1.
        Assert.Equal((0, 1), ((int)new ReaderHardware { ReaderType = "In" }.GetReaderNode().Settings["direction"],
            (int)new ReaderHardware { ReaderType = "in" }.GetReaderNode().Settings["direction"]));
    }

    [Fact]
    public async Task The_repository_updates_a_stored_device_and_frees_its_lock_when_a_reader_stops_early()
    {
        // Each run gets its own SQLite file in a new temporary folder, so one run never sees
        // another run's rows.
        var options = new DbContextOptionsBuilder<SoldeRelContext>().UseSqlite($"Data Source={Path.Combine(Directory.CreateTempSubdirectory().FullName, "s.db")}").Options;
        var repository = new SoldeRelRepository(NullLogger<SoldeRelRepository>.Instance, new SoldeRelContext(options));
        var device = new SoldeRelDevice { SoldeRelDeviceId = Guid.NewGuid(), Address = "10.0.0.1" };
        await repository.UpdateDevice(device, default);
        await repository.UpdateDevice(device with { Address = "10.0.0.2" }, default);
        await repository.UpdateBranch(new SoldeRelBranch { SoldeRelDevice = device, ApiId = 1 }, default);
        // FirstAsync stops reading GetDeviceBranches after its first item, and the repository call
        // that follows must still complete.
        Assert.Equal(1, (await repository.GetDeviceBranches(device, default).FirstAsync()).ApiId);
        // GetDevice returns a ValueTask, and WaitAsync bounds it at five seconds so a call that
        // never completes fails the test instead of hanging it.
        var stored = await repository.GetDevice(device.SoldeRelDeviceId, default).AsTask().WaitAsync(TimeSpan.FromSeconds(5));
        Assert.Equal("10.0.0.2", stored!.Address);
    }
}
