using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.emulator.module.service;
using dralaria.lib.driver;
using dralaria.primitives.extension;

namespace dralaria.driver.emulator.module.api;

/// <summary>
/// Event record with an optional timestamp; a null DateTime carries no time.
/// </summary>
record VirtualEvent(string Description,DateTime? DateTime);

/// <summary>
/// Request body for raising a custom event; every field is a string and none is marked required.
/// </summary>
record CustomEventRequest(
    string Id, string Uid, string InternalType, string Name, string EvFriendlyName, string Description
);
