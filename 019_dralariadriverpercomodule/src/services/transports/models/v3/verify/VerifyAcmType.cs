using System;

namespace dralaria.driver.perco.module.services.transports.models.v3.verify;

/// <summary>
/// Типы АСМ для запроса
/// </summary>
[Flags]
public enum VerifyAcmType : byte
{
    /// <summary>
    /// Flag bits for the access modes that a request applies to. The composite values are unions,
    /// so Open | Control gives 5, which is OpenOrControl.
    /// </summary>
    None = 0,
    /// <summary>
    /// Открыть
    /// </summary>
    Open = 1 << 0, // 1
    /// <summary>
    /// Взять на охрану
    /// </summary>
    Guard = 1 << 1, // 2
    /// <summary>
    /// Снять с охраны
    /// </summary>
    Control = 1 << 2, // 4
    /// <summary>
    /// Ок/Взять
    /// </summary>
    OpenOrGuard = Open | Guard, // 3
    /// <summary>
    /// Взять/Снять
    /// </summary>
    GuardOrControl = Guard | Control, // 6
    /// <summary>
    /// Ок/Снять
    /// </summary>
    OpenOrControl = Open | Control // 5
}
