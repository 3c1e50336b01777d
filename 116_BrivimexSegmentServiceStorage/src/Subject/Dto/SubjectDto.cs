using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using Brivimex.Segment.Service.Storage.CustomField;
using Brivimex.Segment.Service.Storage.CustomField.Dto;
using Brivimex.Segment.Service.Storage.Department.Dto;
using Brivimex.Segment.Service.Storage.Dto;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;
using Brivimex.Territory;

namespace Brivimex.Segment.Service.Storage.Subject.Dto
{
    /// <summary>
    /// Описывает новый объект
    /// </summary>
    public class SubjectAddDto
    {
        /// <summary>
        /// Идентификатор типа объекта
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        [JsonRequired]
        public EntityID<string> Type { get; set; }

        /// <summary>
        /// Наименование объекта
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        [JsonRequired]
        public string Title { get; set; }

        /// <summary>
        /// Активен
        /// </summary>
        [JsonProperty(PropertyName = "is_active")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Фотография
        /// </summary>
        [JsonProperty(PropertyName = "photo")]
        public PhotoDto Photo { get; set; }

        /// <summary>
        /// Идентификатор департамента, которому принадлежит объект
        /// </summary>
        [JsonProperty(PropertyName = "department")]
        [JsonRequired]
        public DepartmentDigestDto Department { get; set; }

        /// <summary>
        /// Идентификаторы объекта
        /// </summary>
        [JsonProperty(PropertyName = "identifiers")]
        public List<IdentifierDto> Identifiers { get; set; }

        /// <summary>
        /// Группа доступа (полный профиль доступа) 
        /// 
        /// <para>Группы доступа, назначенные непосредственно учетной записи</para>
        /// </summary>
        [JsonProperty(PropertyName = "access_groups")]
        public List<OrderedAccessGroupDto> AccessGroups { get; set; }

        /// <summary>
        ///  Режим рабочего времени
        /// </summary>
        [JsonProperty(PropertyName = "worktime_schedule")]
        public WorktimeScheduleDigestDto WorktimeSchedule { get; set; }

        /// <summary>
        /// Список территорий, за которыми закреплен объект.
        /// 
        /// <para>Список идентификаторов групп аккаунтов, которые будут владельцами 
        /// указанных зон или которым будет разрешен просмотр журнала указанных зон.</para>
        /// <para>В случае, если указанная группа уже является владельцем зоны или был явно разрешен доступ журналу 
        /// объектов этой зоны, то происходит обновление соответствующего отношения.</para> 
        /// <para>Если указанное отношение уже существует, то попытка добавления этого отношения происходит без ошибок 
        /// с обновлением данного отношения.</para>
        /// <para>Если в результате добавления пропадает группа, которая была владельцем единственной зоны, то добавление данной группы запрещается.</para> 
        /// </summary>
        [JsonProperty(PropertyName = "owner_of_territories")]
        public List<TerritoryDigestDto> OwnerOfTerritories { get; set; }

        /// <summary>
        ///  Оценки по пользовательским полям 
        /// </summary>
        [JsonProperty(PropertyName = "custom_fields")]
        public CustomFieldsValueAddDto CustomFields { get; set; }
    }

    /// <summary>
    /// Описывает объект
    /// </summary>
    public class SubjectDto : IHasCustomField, IHasId, IHasCustomFieldSchema
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        [JsonRequired]
        public string Id { get; set; }

        /// <summary>
        /// Наименование объекта
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        [JsonRequired]
        public string Title { get; set; }

        /// <summary>
        /// Тип объекта
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        [JsonRequired]
        public SubjectTypeDigestDto Type { get; set; }

        /// <summary>
        /// Активен
        /// </summary>
        [JsonProperty(PropertyName = "is_active")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Фотография
        /// </summary>
        [JsonProperty(PropertyName = "photo")]
        public PhotoDto Photo { get; set; }

        /// <summary>
        /// Идентификатор департамента, которому принадлежит объект
        /// </summary>
        [JsonProperty(PropertyName = "department")]
        [JsonRequired]
        public DepartmentDigestDto Department { get; set; }

        /// <summary>
        /// Идентификаторы объекта
        /// </summary>
        [JsonProperty(PropertyName = "identifiers")]
        public List<IdentifierDto> Identifiers { get; set; }

        /// <summary>
        /// Группа доступа (полный профиль доступа) 
        /// 
        /// <para>Группы доступа, назначенные непосредственно учетной записи</para>
        /// </summary>
        [JsonProperty(PropertyName = "access_groups")]
        public List<OrderedAccessGroupDto> AccessGroups { get; set; }

        /// <summary>
        ///  Режим рабочего времени
        /// </summary>
        [JsonProperty(PropertyName = "worktime_schedule")]
        public WorktimeScheduleDigestDto WorktimeSchedule { get; set; }

        /// <summary>
        /// Список территорий, за которыми закреплен объект.
        /// 
        /// <para>Список идентификаторов групп аккаунтов, которые будут владельцами 
        /// указанных зон или которым будет разрешен просмотр журнала указанных зон.</para>
        /// <para>В случае, если указанная группа уже является владельцем зоны или был явно разрешен доступ журналу 
        /// объектов этой зоны, то происходит обновление соответствующего отношения.</para> 
        /// <para>Если указанное отношение уже существует, то попытка добавления этого отношения происходит без ошибок 
        /// с обновлением данного отношения.</para>
        /// <para>Если в результате добавления пропадает группа, которая была владельцем единственной зоны, то добавление данной группы запрещается.</para> 
        /// </summary>
        [JsonProperty(PropertyName = "owner_of_territories")]
        public List<TerritoryDigestDto> OwnerOfTerritories { get; set; }

        /// <summary>
        ///  Оценки по пользовательским полям 
        /// </summary>
        [JsonProperty(PropertyName = "custom_fields")]
        public CustomFieldsValueDto CustomFields { get; set; }

        /// <summary>
        /// Схема пользовательских полей
        /// </summary>
        [JsonProperty(PropertyName = "custom_fields_schema")]
        public JObject CustomFieldsSchema { get; set; }
    }

    /// <summary>
    /// Объект для изменения
    /// </summary>
    public class SubjectModifyDto
    {
        /// <summary>
        /// Id объекта для изменения
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        [JsonRequired]
        public string Id { get; set; }

        /// <summary>
        /// Имя объекта
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        public OptionalValue<string> Title { get; set; }

        /// <summary>
        /// Активен
        /// </summary>
        [JsonProperty(PropertyName = "is_active")]
        public OptionalValue<bool> IsActive { get; set; }

        /// <summary>
        /// Фотография
        /// </summary>
        [JsonProperty(PropertyName = "photo")]
        public OptionalValue<PhotoDto> Photo { get; set; }

        /// <summary>
        /// Департамент 
        /// </summary>
        [JsonProperty(PropertyName = "department")]
        public OptionalValue<DepartmentDigestDto> Department { get; set; }

        /// <summary>
        /// Идентификаторы объекта
        /// </summary>
        [JsonProperty(PropertyName = "identifiers")]
        public OptionalValue<List<IdentifierDto>> Identifiers { get; set; }

        /// <summary>
        /// Группа доступа (полный профиль доступа) 
        /// 
        /// <para>Группы доступа, назначенные непосредственно учетной записи</para>
        /// </summary>
        [JsonProperty(PropertyName = "access_groups")]
        public OptionalValue<List<OrderedAccessGroupDto>> AccessGroups { get; set; }

        /// <summary>
        ///  Режим рабочего времени
        /// </summary>
        [JsonProperty(PropertyName = "worktime_schedule")]
        public OptionalValue<WorktimeScheduleDigestDto> WorktimeSchedule { get; set; }

        /// <summary>
        /// Список территорий, за которыми закреплен объект.
        /// 
        /// <para>Список идентификаторов групп аккаунтов, которые будут владельцами 
        /// указанных зон или которым будет разрешен просмотр журнала указанных зон.</para>
        /// <para>В случае, если указанная группа уже является владельцем зоны или был явно разрешен доступ журналу 
        /// объектов этой зоны, то происходит обновление соответствующего отношения.</para> 
        /// <para>Если указанное отношение уже существует, то попытка добавления этого отношения происходит без ошибок 
        /// с обновлением данного отношения.</para>
        /// <para>Если в результате добавления пропадает группа, которая была владельцем единственной зоны, то добавление данной группы запрещается.</para> 
        /// </summary>
        [JsonProperty(PropertyName = "owner_of_territories")]
        public OptionalValue<List<TerritoryDigestDto>> OwnerOfTerritories { get; set; }

        /// <summary>
        ///  Оценки по пользовательским полям 
        /// </summary>
        [JsonProperty(PropertyName = "custom_fields")]
        public OptionalValue<CustomFieldsValueMutationDto> CustomFields { get; set; }
    }

    /// <summary>
    /// Фотография пользователя
    /// </summary>
    public class SubjectPhotoDto
    {
        /// <summary>
        /// Пользователь
        /// </summary>
        [JsonProperty(PropertyName = "subject")]
        public Brivimex.Subject.SubjectDigestDto Subject { get; set; }

        /// <summary>
        /// Фотография
        /// </summary>
        [JsonProperty(PropertyName = "photo")]
        public PhotoDto Photo { get; set; }
    }

    /// <summary>
    /// Описывает объект, который можно получить со стороны клиента
    /// </summary>
    public class SubjectWithDeletedDto : SubjectDto
    {
        /// <summary>
        /// Удалена ли сущность
        /// </summary>
        [JsonProperty(PropertyName = "is_deleted")]
        public bool IsDeleted { get; set; }
    }

    /// <summary>
    /// Режим рабочего времени конкретного объекта
    /// </summary>
    public class SubjectWorktimeScheduleDto
    {
        /// <summary>
        /// Пользователь
        /// </summary>
        [JsonProperty(PropertyName = "subject")]
        public Brivimex.Subject.SubjectDigestDto Subject { get; set; }

        /// <summary>
        /// Режим рабочего времени объекта
        /// </summary>
        [JsonProperty(PropertyName = "worktime_schedule")]
        public WorktimeScheduleDto WorktimeSchedule { get; set; }
    }
}
