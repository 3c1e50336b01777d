/*
 * FluentValidation rules for partial updates. Each rule is guarded by HasValue, so it runs only
 * for fields the request actually supplies; an omitted title or permission set passes untouched.
 */
using FluentValidation;
using Brivimex.Authorization;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Validation
{
    public class OperatorGroupModifyDtoValidator : AbstractValidator<OperatorGroupModifyDto>
    {
        public OperatorGroupModifyDtoValidator()
        {
            RuleFor(dto => dto.Title.Value)
                .NotEmpty()
                .When(dto => dto.Title.HasValue);
            // x.Value?.Any() == true fails both a null permission set and an empty one. A supplied
            // Permissions value therefore needs at least one entry.
            RuleFor(dto => dto.Permissions)
                .Must(x =>
                {
                    return x.Value?.Any() == true;
                })
                .When(dto => dto.Permissions.HasValue);

        }
    }

}
