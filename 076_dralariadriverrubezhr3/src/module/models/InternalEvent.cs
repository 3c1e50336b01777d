/*
 * Holds one event: its id, timestamp, description, source devices and zones.
 */
using System;

namespace dralaria.driver.rubezh_r3.module.models;

public record struct InternalEvent(
    int IdEvent,
    DateTime dt,
    string EventDesc,
    string IDDevicesSource,
    string IDZones
);
