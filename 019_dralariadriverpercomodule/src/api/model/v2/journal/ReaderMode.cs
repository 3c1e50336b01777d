namespace dralaria.driver.perco.module.api.model.v2.journal;
/// <summary>
/// Value 0x02 is not defined; casting an undefined byte still yields a value, so compare with known
/// members.
/// </summary>
internal enum ReaderMode : byte
{
   Open = 0x00,
   Control = 0x01,                        //Управляется нажатием кнопок
   Closed = 0x03,
   Guard = 0x04,                    //Нормальный режим охраны
   UNKNOW = 0xFF
}
