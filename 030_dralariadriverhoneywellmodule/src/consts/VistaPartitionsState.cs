/*
 * Members carry implicit values 0 to 7 in declaration order, so reordering them changes their
 * numbers.
 */
namespace dralaria.driver.honeywell.module.consts;

public enum VistaPartitionsState
{
    DISARMING,
    GOING_OUT, 
    STAYING_BEHIND, 
    IMMEDIATE_ARMING, 
    MAXIMUM_ARMING, 
    OFFLINE,
    DISARM_NOT_READY,
    DOORBELL_NOT_READY
}
