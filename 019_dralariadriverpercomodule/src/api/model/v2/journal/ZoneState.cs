/*
 * Zone state codes; plain values, not flags, though Arm (0x3) contains Disarm's bit.
 */
namespace dralaria.driver.perco.module.api.model.v2.journal;
internal enum ZoneState
{         
   NotUse = 0x0,          
   Disarm = 0x1,          
   Arm = 0x3,             
   Alarm = 0x4            
}
