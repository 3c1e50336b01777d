using FluentValidation;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Dto.Validation
{
    /// <summary>
    /// Checks that every group-access mode on an added group names at least one operator.
    /// </summary>
    public class AccessGroupAddDtoValidator : AbstractValidator<AccessGroupAddDto>
    {
        public AccessGroupAddDtoValidator()
        {
            // Null compositions pass, because items are checked only when the list exists.
            When(dto => dto.Compositions != null, () => {
                RuleForEach(dto => dto.Compositions).ChildRules(composition =>
                {
                    // The mode rule runs only when both Rules and GroupAccessMode are present, so
                    // neither can throw here.
                    composition.When(compositionItem => compositionItem.Rules != null && compositionItem.Rules.GroupAccessMode != null, () =>
                    {
                        composition.RuleFor(compositionItem => compositionItem.Rules.GroupAccessMode).ChildRules(groupAccessMode => {
                            groupAccessMode.RuleFor(groupAccess => groupAccess.OperatorsIds).NotEmpty();
                        });
                    });
                });
             });
        }
    }
}
