using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.emulator.module.service;
using dralaria.lib.driver;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.emulator.module.api;

/// <summary>
/// Event record with an optional timestamp; a null DateTime carries no time.
/// </summary>
record VirtualEvent(string Description,DateTime? DateTime);

/// <summary>
/// A unit of the device tree as /virtual/tree shows it: its address, current states and children.
/// </summary>
record VirtualUnit(string Uid, string Name, int Address, IStates States, VirtualUnit[] Children);

/// <summary>
/// Request body for raising a custom event; every field is a string and none is marked required.
/// </summary>
record CustomEventRequest(
    string Id, string Uid, string InternalType, string Name, string EvFriendlyName, string Description
);
