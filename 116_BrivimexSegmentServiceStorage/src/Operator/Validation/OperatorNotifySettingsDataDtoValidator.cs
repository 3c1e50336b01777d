/*
 * Declares FluentValidation rules for OperatorNotifySettingsDataDto: each subscription inside each
 * entry of OperatorNotifySettings must have a non-empty Senders value.
 */
using FluentValidation;
using Brivimex.Segment.Service.Storage.Operator.Dto;

namespace Brivimex.Segment.Service.Storage.Operator.Validation
{
    public class OperatorNotifySettingsDataDtoValidator : AbstractValidator<OperatorNotifySettingsDataDto>
    {
        public OperatorNotifySettingsDataDtoValidator()
        {
            RuleForEach(x => x.OperatorNotifySettings)
                .ChildRules(operatorNotifySettings =>
                {
                    operatorNotifySettings.RuleForEach(settings => settings.Subscriptions)
                        .ChildRules(subscription =>
                        {
                            // NotEmpty fails on null, on an empty collection and on a default
                            // value, so a subscription without senders is rejected.
                            subscription.RuleFor(z => z.Senders)
                                .NotEmpty();
                        });
                });
        }
    }
}
