/*
 * Derives keys and identifier copies from access control list entries and evaluates an entry
 * against an access request. Both check methods follow the same path. A missing entry yields a
 * denied result tagged IdentifierUnknown that echoes the request. Otherwise the result starts as
 * allowed, with the schedule and rules chosen by the requested direction, and is then denied by
 * the validity test or, failing that, by the schedule test. Because those tests form an if/else-if
 * pair, a denied result carries at most one reason from them. The KeyGet overloads build the same
 * three-field key from an entry, a request or a result, so those keys can be compared with each
 * other.
 */
using System;
using Newtonsoft.Json;
using Brivimex.AccessControl.Resources;
using Brivimex.Schedule;

namespace Brivimex.AccessControl {
    /// <summary>Class extensions.</summary>
    public static class Xtensions {
        /// <summary>Return primary key.</summary>
        public static AclEntryKeyDto KeyGet(this AclEntryDto @this) =>
            new AclEntryKeyDto { IdentifierCode = @this.Identifier.Code, IdentifierType = @this.Identifier.Type, ObjectSignature = @this.ObjectSignature };

        /// <summary>Convert access control identifier to identifier DTO.</summary>
        public static Identifier ToIdentifier(this AclEntryDto @this) => new Identifier {
            Code = @this.Identifier.Code,
            Type = @this.Identifier.Type,
            SubjectID = @this.Identifier.SubjectID,
            Validity = @this.Identifier.Validity,
            Data = @this.Identifier.Data
        };

        /// <summary>Check identifier access to given signature.</summary>
        public static IdentifierAccessCheckResultDto AccessCheck(this AclEntryDto @this, IdentifierAccessCheckRequestDto request) {
            // No entry was found for the requested key, so the answer is built from the request
            // alone.
            if (@this.IsNull()) {
                var unknown = new IdentifierAccessCheckResultDto {
                    Result = IdentifierAccessCheckResultType.Denied,
                    Identifier = new Identifier {
                        Code = request.IdentifierCode,
                        Type = request.IdentifierType
                    },
                    ObjectSignature = request.ObjectSignature
                };
                // With returns the collection to use from then on, so its result is assigned back
                // to Reasons.
                unknown.Reasons = unknown.Reasons.With(IdentifierAccessCheckReasonType.IdentifierUnknown);
                return unknown;
            }

            // Direction1 takes the secondary schedule and falls back to the primary one when it is
            // missing, but it takes rules only from the secondary properties. So a Direction1
            // request against an entry without PropertiesSecondary gets the primary schedule and
            // null rules. Direction0, a null direction and any other value all use the primary
            // schedule and rules.
            var response = new IdentifierAccessCheckResultDto {
                Result = IdentifierAccessCheckResultType.Allowed,
                Identifier = @this.Identifier,
                ObjectSignature = request.ObjectSignature,
                Schedule = request.Direction switch {
                    Direction.Direction0 => @this.Schedule?.ToObject<AccessSchedule>(),
                    Direction.Direction1 => @this.PropertiesSecondary?.Schedule ?? @this.Schedule?.ToObject<AccessSchedule>(),
                    _ => @this.Schedule?.ToObject<AccessSchedule>()
                },
                Rules = request.Direction switch {
                    Direction.Direction0 => @this.Rules?.ToObject<ACLRulesDto>(),
                    Direction.Direction1 => @this.PropertiesSecondary?.Rules?.ToObject<ACLRulesDto>(),
                    _ => @this.Rules?.ToObject<ACLRulesDto>()
                },
                Version = @this.Version
            };

            // Identifier validity is checked first: a timestamp outside it denies access, and the
            // schedule is then not consulted. When no validity is set, this test is skipped.
            if (response.Identifier.Validity != null && !response.Identifier.Validity.Value.Contains(request.Timestamp)) {
                response.Result = IdentifierAccessCheckResultType.Denied;
                response.Reasons = response.Reasons.With(IdentifierAccessCheckReasonType.IdentifierValidity);
            } else if (response.Schedule.IsNull() || response.Schedule.Contains(request.Timestamp).IsFalse()) {
                // Reached when validity passes or is absent. An entry with no schedule for the
                // chosen direction is denied, so a missing schedule never grants access.
                response.Result = IdentifierAccessCheckResultType.Denied;
                response.Reasons = response.Reasons.With(IdentifierAccessCheckReasonType.Schedule);
            }
            // The selected rules and the entry version are returned whether access was allowed or
            // denied.
            return response;
        }

        /// <summary>Check identifier access using identifier's physical data.</summary>
        public static IdentifierAccessCheckResultDto AccessCheckByData(this AclEntryDto @this, IdentifierAccessCheckByDataRequestDto request) {
            // For an unknown entry only the PIN from the request is echoed back, since a
            // data-based request carries no identifier code or type.
            if (@this.IsNull()) {
                var unknown = new IdentifierAccessCheckResultDto {
                    Result = IdentifierAccessCheckResultType.Denied,
                    Identifier = new Identifier {
                        Data = new IdentifierData {
                            Pin = request.IdentifierData?.Pin is OptionalValue<string> pin ? (string)pin : null
                        }
                    },
                    ObjectSignature = request.ObjectSignature
                };
                unknown.Reasons = unknown.Reasons.With(IdentifierAccessCheckReasonType.IdentifierUnknown);
                return unknown;
            }

            // Direction selection, the starting Allowed result and the validity-then-schedule
            // checks below follow the same rules as in AccessCheck.
            var response = new IdentifierAccessCheckResultDto {
                Result = IdentifierAccessCheckResultType.Allowed,
                Identifier = @this.Identifier,
                ObjectSignature = request.ObjectSignature,
                Schedule = request.Direction switch {
                    Direction.Direction0 => @this.Schedule.ToObject<AccessSchedule>(),
                    Direction.Direction1 => @this.PropertiesSecondary?.Schedule ?? @this.Schedule.ToObject<AccessSchedule>(),
                    _ => @this.Schedule.ToObject<AccessSchedule>()
                },
                Rules = request.Direction switch {
                    Direction.Direction0 => @this.Rules?.ToObject<ACLRulesDto>(),
                    Direction.Direction1 => @this.PropertiesSecondary?.Rules?.ToObject<ACLRulesDto>(),
                    _ => @this.Rules?.ToObject<ACLRulesDto>()
                },
                Version = @this.Version
            };

            if (response.Identifier.Validity != null && !response.Identifier.Validity.Value.Contains(request.Timestamp)) {
                response.Result = IdentifierAccessCheckResultType.Denied;
                response.Reasons = response.Reasons.With(IdentifierAccessCheckReasonType.IdentifierValidity);
            } else if (response.Schedule.IsNull() || response.Schedule.Contains(request.Timestamp).IsFalse()) {
                response.Result = IdentifierAccessCheckResultType.Denied;
                response.Reasons = response.Reasons.With(IdentifierAccessCheckReasonType.Schedule);
            }
            return response;
        }

        /// <summary>Return primary key of the requested entry.</summary>
        public static AclEntryKeyDto KeyGet(this IdentifierAccessCheckRequestDto @this) =>
            new AclEntryKeyDto { IdentifierCode = @this.IdentifierCode, IdentifierType = @this.IdentifierType, ObjectSignature = @this.ObjectSignature };

        /// <summary>Return primary key of the checked entry.</summary>
        public static AclEntryKeyDto KeyGet(this IdentifierAccessCheckResultDto @this) =>
            new AclEntryKeyDto { IdentifierCode = @this.Identifier.Code, IdentifierType = @this.Identifier.Type, ObjectSignature = @this.ObjectSignature };
    }
}
