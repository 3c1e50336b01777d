/*
 * Value type for one alarm record, pairing each branch, controller, door, input and output id with
 * its name.
 */
using System;

namespace dralaria.driver.solderel.module.api.models.data_contracts.security;

/// <summary>
/// Being a non-readonly record struct, its properties are settable and equality compares every
/// member.
/// </summary>
public record struct AlarmData(long AlarmLogId
    , string AlarmName
    , DateTime AlarmTime
    , int AlarmTypeId
    , int BranchId
    , string BranchName
    , int ControllerId
    , string ControllerName
    , int DoorId
    , string DoorName
    , int InputId
    , string InputName
    , int OutputId
    , string OutputName
);
