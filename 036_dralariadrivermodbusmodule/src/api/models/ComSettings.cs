/*
 * Holds a serial port name, baud rate and transport type as one immutable value.
 */
using dralaria.driver.modbus.module.consts;

namespace dralaria.driver.modbus.module.api.models;

public readonly record struct ComSettings(
        string ComPort,
        int ComBaudRate,
        TransportType ComTransportType
    );
