/*
 * Rejects declare requests whose name is blank or fails file-name validity.
 */
using FluentValidation;


namespace Brivimex.Service.MqttQueue.Validation {

    public class MqttQueueDeclareDtoValidator : AbstractValidator<MqttQueueDeclareDto> {

        public MqttQueueDeclareDtoValidator() {

            RuleFor(x => x.Name).Must(MqttQueueName.IsValid);
        }
    }
}
