namespace Brivimex.FTDI.Eeprom
{
    /// <summary>
    /// Field order matches the driver's layout, with the common header first; reordering fields
    /// would misread the data passed across the call.
    /// </summary>
    public struct FT_EEPROM_2232
    {
        public FT_EEPROM_HEADER common; /* common elements for all device EEPROMs */
        public byte AIsHighCurrent;
        public byte BIsHighCurrent;
        public byte AIsFifo;  /* FT_EEPROM_2232 specific */
        public byte AIsFifoTar;
        public byte AIsFastSer;
        public byte BIsFifo;
        public byte BIsFifoTar;
        public byte BIsFastSer;
        public byte ADriverType;
        public byte BDriverType;
    }
    
    /// <summary>
    /// The HP layouts are the base chip layout followed by the power-switch block; the 2232HP and
    /// 2233HP share one layout.
    /// </summary>
    public struct FT_EEPROM_2232HP
    {
        public FT_EEPROM_2232H ft2232h;     /* 2232h common elements */
        public FT_EEPROM_PD pd;             /* powerswitch common elements */
    }
    
    public struct FT_EEPROM_2233HP
    {
        public FT_EEPROM_2232H ft2232h;     /* 2232h common elements */
        public FT_EEPROM_PD pd;             /* powerswitch common elements */
    }
    
    public struct FT_EEPROM_232B
    {
        public FT_EEPROM_HEADER common; /* common elements for all device EEPROMs */
    }
    
    public struct FT_EEPROM_232HP
    {
        public FT_EEPROM_232H ft232h;       /* 232H/L common elements */
        public FT_EEPROM_PD pd;             /* powerswitch common elements */
    }
    
    public struct FT_EEPROM_233HP
    {
        public FT_EEPROM_232H ft232h;       /* 232H/L common elements */    
        public FT_EEPROM_PD pd;             /* powerswitch common elements */
    }
}
