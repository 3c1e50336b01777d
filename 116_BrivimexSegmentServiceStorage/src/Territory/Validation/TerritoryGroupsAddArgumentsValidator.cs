/*
 * Validates a batch of territory groups to add by applying the per-item rule to each entry of
 * Items. An empty Items list produces no item errors.
 */
using System.CodeDom;
using FluentValidation;
using Brivimex.API;
using Brivimex.Segment.Service.Storage.Territory.Commands;
using Brivimex.Segment.Service.Storage.Territory.Dto;

namespace Brivimex.Segment.Service.Storage.Territory.Validation
{
    public class TerritoryGroupsAddArgumentsValidator:AbstractValidator<TerritoryGroupsAddArguments>
    {
        public TerritoryGroupsAddArgumentsValidator()
        {
            RuleForEach(dto => dto.Items).SetValidator(new TerritoryGroupAddDtoValidator());
        }
    }
    internal class TerritoryGroupAddDtoValidator : AbstractValidator<TerritoryGroupAddDto>
    {
        public TerritoryGroupAddDtoValidator()
        {
            // NotEmpty rejects a null, empty or whitespace-only title, so every added group must
            // have a visible name.
            RuleFor(x => x.Title).NotEmpty();
        }
    }
}
