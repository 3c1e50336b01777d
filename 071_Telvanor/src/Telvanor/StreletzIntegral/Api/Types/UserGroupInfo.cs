using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types
{
    /// <summary>
    /// Информация о группе пользователей
    /// </summary>
    [Serializable]
    public class UserGroupInfo : ObjectToken
    {
        /// <summary>
        /// Описание группы
        /// </summary>
        [JsonPropertyName("description")]
        public required string Description { get; set; }

        /// <summary>
        /// Системный номер группы
        /// </summary>
        [JsonPropertyName("number")]
        public required int Number { get; set; }

        /// <summary>
        /// Список разрешённых разделов (Partitions)
        /// </summary>
        [JsonPropertyName("allowPartitions")]
        public required List<Guid> AllowPartitions { get; set; }

        /// <summary>
        /// Может взводить объекты в Отделах из списка AllowPartitions
        /// </summary>
        [JsonPropertyName("partitionsAllowGuardOn")]
        public required bool PartitionsAllowGuardOn { get; set; }

        /// <summary>
        /// Может снимать объекты в Отделах из списка AllowPartitions
        /// </summary>
        [JsonPropertyName("partitionsAllowGuardOff")]
        public required bool PartitionsAllowGuardOff { get; set; }

        /// <summary>
        /// Может сбрасывать тревогу в Отделах из списка AllowPartitions
        /// </summary>
        [JsonPropertyName("partitionsAllowResetAlarm")]
        public required bool PartitionsAllowResetAlarm { get; set; }

        /// <summary>
        /// Может выполнять перевзятие в Отделах из списка AllowPartitions
        /// </summary>
        [JsonPropertyName("partitionsAllowRearming")]
        public required bool PartitionsAllowRearming { get; set; }

        /// <summary>
        /// Может выполнять принудительное снятие в Отделах из списка AllowPartitions
        /// </summary>
        [JsonPropertyName("partitionsAllowForcedGuardOff")]
        public required bool PartitionsAllowForcedGuardOff { get; set; }

        /// <summary>
        /// Список разрешённых групп выходов (RelayGroups)
        /// </summary>
        [JsonPropertyName("allowRelayGroups")]
        public required List<Guid> AllowRelayGroups { get; set; }

        /// <summary>
        /// Может взводить/снимать выходы из списка AllowRelayGroups
        /// </summary>
        [JsonPropertyName("relayGroupsAllowEnable")]
        public required bool RelayGroupsAllowEnable { get; set; }

        /// <summary>
        /// Может переключать выходы из списка AllowRelayGroups с подачей управляющей команды в устройства
        /// </summary>
        [JsonPropertyName("relayGroupsAllowActivate")]
        public required bool RelayGroupsAllowActivate { get; set; }

        /// <summary>
        /// Может подключаться к устройствам для конфигурирования
        /// </summary>
        [JsonPropertyName("configEnable")]
        public required bool ConfigEnable { get; set; }

        /// <summary>
        /// Может удалять устройства или объекты из списка AllowDevices
        /// </summary>
        [JsonPropertyName("configIdentific")]
        public required bool ConfigIdentific { get; set; }

        /// <summary>
        /// Может получать служебную информацию из устройств из списка AllowDevices
        /// </summary>
        [JsonPropertyName("serviceEnable")]
        public required bool ServiceEnable { get; set; }

        /// <summary>
        /// Выполняемое действие при двойном предъявлении карты
        /// </summary>
        [JsonPropertyName("doubleAction")]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public required CardActionsEnum DoubleAction { get; set; }

        /// <summary>
        /// Выполняемое действие при одинарном предъявлении карты
        /// </summary>
        [JsonPropertyName("simpleAction")]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public required CardActionsEnum SimpleAction { get; set; }
    }
}
