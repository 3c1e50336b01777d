/*
 * Adds a FluentValidation rule that rejects subject lists in which an identifier code is reused.
 * Both public overloads flatten their DTOs into (owner, identifier) pairs, with the DTO itself as
 * the owner, and pass them to one private check. That check collects every message and throws them
 * together as a single ValidationException.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using FluentValidation;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using Brivimex.Segment.Service.Storage.Subject.Dto;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Subject.Validation.Resources;

namespace Brivimex.Segment.Service.Storage.Subject.Validation {
    public static class Extension {
        public static IRuleBuilderOptions<T, IList<SubjectAddDto>> ValidateDuplicateIdentifiers
            <T>(this IRuleBuilder<T, IList<SubjectAddDto>> ruleBuilder)
        {
            // An add DTO whose Identifiers is null contributes no pairs.
            return ruleBuilder.Must(dtos =>
                ValidateDuplicateIdentifiers(dtos.SelectMany(
                        x => x.Identifiers.EmptyIfNull().Select(y => (Owner: x as object, Identifier: y))).
                    ToList()));
        }

        public static IRuleBuilderOptions<T, IList<SubjectModifyDto>> ValidateDuplicateIdentifiers
            <T>(this IRuleBuilder<T, IList<SubjectModifyDto>> ruleBuilder) {
            // Only DTOs whose optional Identifiers has a value are checked, so a modification that
            // leaves identifiers unset never conflicts.
            return ruleBuilder.Must(dtos =>
                ValidateDuplicateIdentifiers(dtos.Where(dto => dto.Identifiers.HasValue).SelectMany(
                        x => x.Identifiers.Value.Select(y => (Owner: x as object, Identifier: y))).ToList()));
        }

        private static bool ValidateDuplicateIdentifiers(
            List<(object Owner, IdentifierDto Identifier)> identifiers) {
            if (identifiers == null) return true;
            var sb      = new StringBuilder();
            // Empty codes are skipped. The set also collapses pairs that are equal in both owner
            // and identifier.
            var allCode = identifiers.Where(x => x.Identifier.Code.IsNotEmpty).ToImmutableHashSet();
            var duplicateCode =
                allCode.GetDuplicatesBy(x => x.Identifier.Code);
            foreach (var codeGroup in duplicateCode) {
                // Two DTOs sharing a code give two distinct owners and one DuplicateIdentifier
                // line. A code repeated within one DTO gives one owner and no line from this
                // check.
                if (codeGroup.Select(x => x.Owner).Distinct().Count() > 1)
                    sb.AppendLine(ValidationError.DuplicateIdentifier.Format(codeGroup.Key.Data.ToHexString()));
                foreach (var typeGroup in codeGroup.GetDuplicatesBy(x => x.Identifier.Type))
                    sb.AppendLine(ValidationError.NotUniqueIdentifier.Format(typeGroup.Key.GetTitleLocalized() +
                                                                             " " + codeGroup.Key.Data.ToHexString()));
            }

            // All messages are reported together. The method throws instead of returning false, so
            // it only ever returns true.
            if (sb.Length > 0)
                throw new ValidationException(sb.ToString());
            return true;
        }
    }
}
