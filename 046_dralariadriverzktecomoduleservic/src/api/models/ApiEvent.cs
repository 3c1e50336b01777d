/*
 * Value-type record for one device event; Address and IsUserDataNeed can be left out and default
 * to 0 and false.
 */
namespace dralaria.driver.zkteco.module.services.api.models;

using System;

public record struct ApiEvent(string Serial, string InternalType, string EventCode, string LocalizedCode, string LocalizedDescription, DateTime Time, string UserId, string Name, string Surname, bool Mask, double Temperatureint, int Direction, string Card, int Address = 0, bool IsUserDataNeed = false);
