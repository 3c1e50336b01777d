using System;
using System.Collections.Generic;

using Microsoft.Extensions.Logging;

using MediatR;

namespace dralaria.driver.emulator.module.api;

/// <summary>
/// A struct that holds the status for the API subject an notification 
/// </summary>
/// <param name="InternalType">The internal type of this event </param>
/// <param name="Ev">The name of the event</param>
/// <param name="Address">The location of the event</param>
/// <param name="Priority">The priority of this event, default is urgent/high priority with value '0'</param>
/// <param name="CardId">The card id that triggered the event</param>
/// <param name="UserId">The user id</param>
/// <param name="SerialId">The serial number of the module that triggered the event</param>
/// <param name="UserName">The human readable user name</param>
/// <param name="Description">The user readable description of the event</param>
/// <param name="WasOccured">The time the event was caught</param>
internal record struct ApiEvent(
    string  InternalType,
    string  Ev,
    int     Address,
    int     Priority = 0,
    string  CardId = "",
    string  UserId = "",
    int     SerialId = 0,
    string  UserName = "",
    string  Description = "",
    DateTime WasOccured = default,
    Dictionary<string, object>? CustomSettings = null
);
