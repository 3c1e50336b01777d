/*
 * Declares two immutable value records: one holds a change flag with state and output text, the
 * other holds an address, a count and a polling interval.
 */
using System.Collections.Concurrent;
using System.IO.Ports;
using Microsoft.Extensions.Logging;
using NModbus;
using dralaria.driver.modbus.module.interfaces.units;
using dralaria.driver.modbus.module.interfaces;
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.extensions;

namespace dralaria.driver.modbus.module.api.impl;
internal readonly record struct RegisterUpdate(bool Changed,
        string State,
        string Output
    );

internal readonly record struct RegisterRange(
        int Address,
        int Count,
        long PollingInterval
    );
