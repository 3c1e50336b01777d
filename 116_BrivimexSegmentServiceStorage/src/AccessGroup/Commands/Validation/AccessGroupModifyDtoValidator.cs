/*
 * Validates an access group modify request: in each composition whose rules carry a group access
 * mode, that mode must list at least one operator id.
 */
using FluentValidation;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Commands.Validation
{
    /// <summary>
    /// Микросервисный валидатор для <see cref="AccessGroupModifyDto"/>.
    /// </summary>
    public class AccessGroupModifyDtoValidator : AbstractValidator<AccessGroupModifyDto>
    {
        /// <summary>
        /// Конструктор создает экземпляр валидатора <see cref="AccessGroupModifyDtoValidator"/>.
        /// </summary>
        public AccessGroupModifyDtoValidator()
        {
            // Compositions are checked only when present, so a request that leaves them out
            // passes.
            RuleForEach(dto => dto.Compositions.Value)
                .ChildRules(composition => {
                    // The When guard below skips compositions whose Rules is null or lacks a group
                    // access mode.
                    composition.RuleFor(compositionItem => compositionItem.Rules.GroupAccessMode.Value)
                        .ChildRules(groupAccessMode =>
                        {
                            // NotEmpty fails on a null or empty operator list.
                            groupAccessMode.RuleFor(groupAccess => groupAccess.OperatorsIds).NotEmpty();
                        })
                        .When(groupAccessMode => groupAccessMode.Rules != null && groupAccessMode.Rules.GroupAccessMode.HasValue);
                })
                .When(dto => dto.Compositions.HasValue);
        }
    }
}
