namespace Telvanor.StreletzIntegral.Api.Types;

/// <summary>
/// Действие при предъявлении карты
/// </summary>
public enum CardActionsEnum
{
    None = 0,
    GuardOn = 1,
    GuardOff = 2,
}
