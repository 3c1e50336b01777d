/*
 * Value-type record holding one event's SdkId, timestamp, DevType, EventId and Card string.
 */
using System;
using dralaria.driver.elsys.module.api.models;

namespace dralaria.driver.elsys.module.api.api_models;

internal record struct ApiEvent(int SdkId, DateTime DateTime, DevTypes DevType, string EventId, string Card);
