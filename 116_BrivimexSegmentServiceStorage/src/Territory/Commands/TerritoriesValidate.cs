/*
 * Defines the territory validate command. The request lists validate DTOs, and the reply lists
 * validation records wrapped as EntityValidation of that same DTO type.
 */
using JetBrains.Annotations;
using NodaTime;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    [Name(TerritoryManagerAPI.Commands.TerritoriesValidate)]
    public class TerritoriesValidateArguments : EntityItems<TerritoryValidateDto>
    {
        public TerritoriesValidateArguments() { }
        public TerritoriesValidateArguments(TerritoryValidateDto item) : base(item) { }
        public TerritoriesValidateArguments(IEnumerable<TerritoryValidateDto> items) : base(items) { }
    }

    [Name(TerritoryManagerAPI.Commands.TerritoriesValidate)]
    public class TerritoriesValidateResponse : EntityValidations<TerritoryValidateDto>
    {
        public TerritoriesValidateResponse() { }
        /// <summary>
        /// The reply reuses the request DTO type inside EntityValidation. It can be built from a
        /// single validation or from a sequence of them.
        /// </summary>
        public TerritoriesValidateResponse(EntityValidation<TerritoryValidateDto> item) : base(item) { }
        public TerritoriesValidateResponse(IEnumerable<EntityValidation<TerritoryValidateDto>> items) : base(items) { }
    }
}
