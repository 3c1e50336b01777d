/*
 * Validates an add request in two layers: titles must be unique across the whole batch, then each
 * item is checked on its own for a non-empty title and non-empty permissions.
 */
using FluentValidation;
using Brivimex.Segment.Service.Storage.OperatorGroup.Commands;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Validation
{
    /// <summary>
    /// Проверка добавления Групп операторов
    /// </summary>
    public class OperatorGroupsAddArgumentsValidator : AbstractValidator<OperatorGroupsAddArguments>
    {
        /// <inheritdoc />
        public OperatorGroupsAddArgumentsValidator()
        {
            // Projects the batch to its titles, so two items both titled "Admins" fail the Unique
            // rule, reported under "Title".
            RuleFor(dto => dto.Items.Select(x => x.Title)).Unique("Title");
            RuleForEach(dto => dto.Items).SetValidator(new OperatorGroupAddDtoValidator());
        }
    }

    /// <summary>
    /// Проверка добавления Группы операторов
    /// </summary>
    public class OperatorGroupAddDtoValidator : AbstractValidator<OperatorGroupAddDto>
    {
        /// <inheritdoc />
        public OperatorGroupAddDtoValidator()
        {
            // For a string, NotEmpty rejects null, empty and whitespace-only titles.
            RuleFor(dto => dto.Title).NotEmpty();
            // Rejects a null or empty permissions value.
            RuleFor(dto => dto.Permissions).NotEmpty();
        }
    }
}
