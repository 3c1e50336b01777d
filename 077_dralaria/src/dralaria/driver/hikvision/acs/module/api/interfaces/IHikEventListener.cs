/*
 * Registers callbacks per user id for SDK and for ISAPI alarm events, and removes them by that
 * same id.
 */
using HikSDKWrapper;
using HikSDKWrapper.isapi.models;

namespace dralaria.driver.hikvision.acs.module.api.interfaces;

interface IHikEventListener
{
    void SubscribeSDKEvents(int userId, Func<NET_DVR_ACS_ALARM_INFO, Task> onEvent);
    void SubscribeISAPIEvents(int userId, Func<ISAPIAlarmEvent, Task> onEvent);
    
    void Unsubscribe(int userId);
}
