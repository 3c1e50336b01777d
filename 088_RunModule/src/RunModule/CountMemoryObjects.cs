namespace RunModule
{
    /// <summary>
    /// How many objects of each type are read from panel memory; time/date takes 4 units and CAN
    /// takes 3.
    /// </summary>
    static class CountMemoryObjects
    {
        /// <summary> Панель</summary> 
        internal const int PANEL = 1;
        /// <summary> Принтер событий</summary> 
        internal const int PRINTER = 1;
        /// <summary>Midedex PSU</summary> 
        internal const int PSU = 1;
        /// <summary> Модули - для добавления вычисляется COUNT_PSU + COUNT_MODULES_1U + COUNT_MODULES_2U </summary> 
        internal const int MODULES = 1;
        /// <summary> Модули BUI </summary> 
        internal const int BUI_MODULES = 1;
        /// <summary> Устройства на "БИОСЕК-Контроллерах"</summary> 
        internal const int BIO_DEVICES = 1;
        /// <summary>Шлейфы (loop)</summary> 
        internal const int LOOP = 1;
        /// <summary>Первая зона (все остальные смещением +2304)</summary> 
        internal const int DZONES = 1;
        /// <summary> Автоматические зоны: Класс тушения. (все остальные смещением +2304) </summary> 
        internal const int AZONES = 1;
        /// <summary> Привязки/Псевдозоны</summary> 
        internal const int PZONES = 1;
        /// <summary> Настраиваемые устройства шлейфа </summary> 
        internal const int LOOP_DEVICES = 1;
        /// <summary> Время и дата</summary>
        internal const int TIMEANDDATE = 4;
        /// <summary> Данные CAN</summary>
        internal const int CAN = 3;
        /// <summary> LED-плата </summary>
        internal const int LEDBOARD = 1;        
    }
}
