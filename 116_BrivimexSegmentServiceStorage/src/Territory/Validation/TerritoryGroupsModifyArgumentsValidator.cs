/*
 * Validates a batch of territory group modifications item by item, blocking any change to the
 * OuterWorld group and any blank title that is supplied.
 */
using System.CodeDom;
using System.Runtime.CompilerServices;
using FluentValidation;
using Brivimex.API;
using Brivimex.Segment.Service.Storage.Territory.Commands;
using Brivimex.Segment.Service.Storage.Territory.Dto;
using Brivimex.WellKnown;

namespace Brivimex.Segment.Service.Storage.Territory.Validation
{
    public class TerritoryGroupsModifyArgumentsValidator: AbstractValidator<TerritoryGroupsModifyArguments>
    {
        public TerritoryGroupsModifyArgumentsValidator()
        {
            RuleForEach(dto => dto.Items).SetValidator(new TerritoryGroupModifyDtoValidator());
        }
    }

    public class TerritoryGroupModifyDtoValidator : AbstractValidator<TerritoryGroupModifyDto>
    {
        public TerritoryGroupModifyDtoValidator()
        {
            // Rejects any item whose Id equals the well-known OuterWorld id, so that group cannot
            // be modified through this command.
            RuleFor(dto => dto.Id).Must(x => x != WellKnownIds.OuterWorld);
            // Title is optional. When it carries no value the rule is skipped, and when it does,
            // the value must be neither empty nor whitespace.
            RuleFor(x => x.Title.Value).NotEmpty().When(dto => dto.Title.HasValue);
        }
    }
}
