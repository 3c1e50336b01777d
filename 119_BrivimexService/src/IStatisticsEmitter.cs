/*
 * Declares statistics publishing from a prebuilt message or typed payload only, with no named
 * forms, plus StatisticsClear.
 */
using System.Threading.Tasks;

using Brivimex.Bus.Mqtt;

namespace Brivimex.Service
{
   public interface IStatisticsEmitter
   {
      Task StatisticsEmit(MqttMessage message, PublishParameters parameters = null);
      Task StatisticsEmit<T>(T payload, PublishParameters parameters = null);

      Task StatisticsClear();
   }


}
