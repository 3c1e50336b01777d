using System;

namespace dralaria.driver.perco.module.api.model.v2.journal;
/// <summary>
/// Each bit of the 16-bit word is one indication flag, so several flags can be set at once and
/// tested with HasFlag or a bitwise AND.
/// </summary>
[Flags]
internal enum IndicationMask : ushort
{
   TypeEmp = 0x0001,             //Тип полученного идентификатора
   TimeViolation = 0x0002,       //Нарушение временных интервалов
   ZoneViolation = 0x0004,       //Нарушение зон доступа
   AccessViolation = 0x0008,     //Нарушение прав доступа
   ApproveAccess = 0x0010,       //Подтверждённый доступ
   RequestIR = 0x0020,           //Требовать формирование идентификатора нарушителя
   Arm = 0x0040,                 //Включение режима индикации при получении объекта "взят под охрану"
   Disarm = 0x0080,              //Выключение режима индикации при получении объекта "снят с охраны"
   Missing = 0x0100,             //Отсутствие идентификатора
   IsBlocked = 0x0200,           //Объект заблокирован
   IsStop = 0x0400,              //Объект остановлен
   Expired = 0x0800,             //Пропуск просрочен
   CrackedEU = 0x1000,           //Взломан электронный блок
   AccessApproveIR = 0x2000,     //Подтверждённый доступ нарушителя
   WaitComm = 0x4000,            //Объект ожидает установления связи
   /// <summary>
   /// Denied is the top bit, 0x8000, which is why the enum is backed by ushort: a signed short
   /// could not hold it.
   /// </summary>
   Denied = 0x8000,              //Доступ запрещён
}
