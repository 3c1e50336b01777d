/*
 * Builds paged list requests for the access-manager service, one method each for departments,
 * levels, people and timezones. Each method fills a page token from the caller's offset and size
 * and always attaches a GroupFilter. When a model object is given, its non-blank fields become
 * filter constraints through the shared private helpers. Every string constraint is a single
 * Matches comparison built by addStringFilterIfNotEmpty, and the external_id and source helpers
 * also pass through it. Only the people request reads configuration, taking its include flags from
 * the injected options; the other kinds always ask for extended params.
 */
using Ixraren.Am;
using PageToken = Ixraren.Am.PageToken;
using dralaria.boilerplate.data.model;
using dralaria.lib.am.client.module.access_manager.extensions;
using dralaria.lib.am.client.module.access_manager.options;
using Microsoft.Extensions.Options;

namespace dralaria.lib.am.client.module.access_manager;

public class RequestFactory: IRequestFactory
{ 
    private readonly IOptions<AmOptions> _amOptions;

    public RequestFactory(IOptions<AmOptions> amOptions)
    {
        _amOptions = amOptions;
    }

    /// <summary>
    /// Without a department the request lists the page unfiltered. With one, each of name, id
    /// (taken from Uid), external_id and source becomes its own constraint when non-blank. A
    /// department whose fields are all blank adds none, which gives the same request as passing
    /// null.
    /// </summary>
    public ListDepartmentsRequest CreateDepartmentRequest(int pageOffset, int pageSize, Department? department = null)
    {
        // GroupFilter is created even when no department is given, so the AddRange below always
        // has a target and the request never carries a null filter.
        ListDepartmentsRequest request = new ListDepartmentsRequest
        {
            Includes = new DepartmentFieldsInclude { IncludeExtendedParams = true },
            Token = new PageToken { PageSize = pageSize, PageOffset = pageOffset }, 
            GroupFilter = new GroupFilter()
        };

        if (department != null)
        {
            var constraints = new List<FilterConstraint>();
            
            addStringFilterIfNotEmpty(constraints, "name", department.Name);
            addStringFilterIfNotEmpty(constraints, "id", department.Uid);
            addExternalIdFilterIfPresent(constraints, department.AdditionalParams);
            addSourceFilterIfPresent(constraints, department.AdditionalParams);

            // Constraints are collected locally first and appended in one step, in the order name,
            // id, external_id, source.
            request.GroupFilter.FilterConstraint.AddRange(constraints);
        }

        return request;
    }

    /// <summary>
    /// Same shape as CreateDepartmentRequest, using the level's name, Uid, external_id and source
    /// as filter fields.
    /// </summary>
    public ListLevelsRequest CreateLevelRequest(int pageOffset, int pageSize, Level? level = null)
    {
        ListLevelsRequest request = new ListLevelsRequest
        {
            Includes = new LevelFieldsInclude { IncludeExtendedParams = true },
            Token = new PageToken { PageSize = pageSize, PageOffset = pageOffset }, 
            GroupFilter = new GroupFilter()
        };
        
        if (level != null)
        {
            var constraints = new List<FilterConstraint>();
            
            addStringFilterIfNotEmpty(constraints, "name", level.Name);
            addStringFilterIfNotEmpty(constraints, "id", level.Uid);
            addExternalIdFilterIfPresent(constraints, level.AdditionalParams);
            addSourceFilterIfPresent(constraints, level.AdditionalParams);

            request.GroupFilter.FilterConstraint.AddRange(constraints);
        }

        return request;
    }

    public ListPeopleRequest CreatePeopleRequest(int pageOffset, int pageSize, Person? person = null)
    {
        // Each include flag is looked up by its property name in the configured Person.Includes
        // map and defaults to true when absent. For example, a map holding only IncludePhoto=false
        // and IncludeBiometrics=false turns those two off and keeps the other eight on.
        var includes = _amOptions.Value.ListRequestConfiguration.Person.Includes;
        
        var request = new ListPeopleRequest
        {
            Includes = new PeopleFieldsInclude
            {
                IncludeLevels = includes.TryGetValue("IncludeLevels", out var includeLevels) ? includeLevels : true,
                IncludeTimezones = includes.TryGetValue("IncludeTimezones", out var includeTimezones) ? includeTimezones : true,
                IncludeTimezoneIntervals = includes.TryGetValue("IncludeTimezoneIntervals", out var includeIntervals) ? includeIntervals : true,
                IncludeIdentifiers = includes.TryGetValue("IncludeIdentifiers", out var includeIdentifiers) ? includeIdentifiers : true,
                IncludePhoto = includes.TryGetValue("IncludePhoto", out var includePhoto) ? includePhoto : true,
                IncludeBiometrics = includes.TryGetValue("IncludeBiometrics", out var includeBiometrics) ? includeBiometrics : true,
                IncludeAccessPoints = includes.TryGetValue("IncludeAccessPoints", out var includeAccessPoints) ? includeAccessPoints : true,
                IncludeDepartment = includes.TryGetValue("IncludeDepartment", out var includeDepartment) ? includeDepartment : true,
                IncludePinCodes = includes.TryGetValue("IncludePinCodes", out var includePinCodes) ? includePinCodes : true,
                IncludeExtendedParams = includes.TryGetValue("IncludeExtendedParams", out var includeExtendedParams) ? includeExtendedParams : true,
            },
            Token = new PageToken { PageSize = pageSize, PageOffset = pageOffset },
            GroupFilter = new GroupFilter()
        };

        // Unlike the other kinds, people can also be filtered by surname and patronymic from Bio.
        // Here external_id is read inline instead of through addExternalIdFilterIfPresent, with
        // the same outcome.
        if (person != null)
        {
            var constraints = new List<FilterConstraint>();

            // if uid is not empty
            if (!string.IsNullOrEmpty(person.Uid))
            {
                addStringFilterIfNotEmpty(constraints, "id", person.Uid);
            }

            // name
            if (!string.IsNullOrEmpty(person.Bio.Name))
            {
                addStringFilterIfNotEmpty(constraints, "name", person.Bio.Name);
            }
            
            // surname
            if (!string.IsNullOrEmpty(person.Bio.Surname))
            {
                addStringFilterIfNotEmpty(constraints, "surname", person.Bio.Surname);
            }
            
            // patronymic
            if (!string.IsNullOrEmpty(person.Bio.Patronymic))
            {
                addStringFilterIfNotEmpty(constraints, "patronymic", person.Bio.Patronymic);
            }

            // external_id
            if (person.AdditionalParams.TryGetValue("external_id", out var externalId) && externalId != null)
            {
                // The stored value is an object, so a non-string such as the number 42 is matched
                // as the text "42".
                addStringFilterIfNotEmpty(constraints, "external_id", externalId.ToString()!);
            }

            // source
            addSourceFilterIfPresent(constraints, person.AdditionalParams);

            // serial_id
            if (person.SerialId > 0)
            {
                // serial_id is compared by exact numeric equality and only when positive, so a
                // SerialId of 0 or below adds no serial filter.
                constraints.Add(new FilterConstraint
                {
                    NumericGroup = new GroupNumericConstraint
                    {
                        And =
                        {
                            new NumericConstraint
                            {
                                Id = "serial_id",
                                Comparator = FieldNumericComparator.Equals,
                                IntValue = person.SerialId
                            }
                        }
                    }
                });
            }

            // These constraints go into GroupFilter, while the identifier and access-level filters
            // below go into their own request lists and are built independently of them.
            request.GroupFilter.FilterConstraint.AddRange(constraints);
        }

        // Runs only when a person is given and its identifier list is non-null.
        if (person?.AccessData.Identifiers != null)
        {
            foreach (var identifier in person.AccessData.Identifiers)
            {
                // Each identifier is converted and contributes its Code only when the conversion
                // yields an Identifier; others are skipped without error.
                var convert = identifier.Convert();
                if (convert.Identifier != null)
                {
                    var filter = new ListPeopleRequest.Types.PersonIdentifierFilter
                    {
                        Identifier = convert.Identifier.Code,
                    };
                    request.IdentifierFilter.Add(filter);
                }
            }                    
        }

        if (person?.AccessData.Levels != null)
        {
            // Levels are flattened to their access points, so a person with two levels of three
            // points each adds six access-level filters.
            foreach (var level in person.AccessData.Levels.SelectMany(x => x.AccessPoints))
            {
                // Uid and Name are set only when non-blank, so a point with both blank still adds
                // a filter with neither field set.
                var filter = new ListPeopleRequest.Types.PersonAccessLevelFilter();
                if (!string.IsNullOrWhiteSpace(level.Uid))
                {
                    filter.UnitUid = level.Uid;
                }

                if (!string.IsNullOrWhiteSpace(level.Name))
                {
                    filter.Name = level.Name;
                }

                request.AccessLevelFilter.Add(filter);
            }
        }
        
        return request;
    }

    /// <summary>
    /// Same shape as CreateDepartmentRequest, filtering on the timezone's name, Uid, external_id
    /// and source.
    /// </summary>
    public ListTimezonesRequest CreateTimeZoneRequest(int pageOffset, int pageSize, Timezone? timezone = null)
    {
        ListTimezonesRequest request = new ListTimezonesRequest
        {
            Includes = new TimezoneFieldsInclude { IncludeExtendedParams = true },
            Token = new PageToken { PageSize = pageSize, PageOffset = pageOffset }, 
            GroupFilter = new GroupFilter()
        };

        if (timezone != null)
        {
            var constraints = new List<FilterConstraint>();
            
            addStringFilterIfNotEmpty(constraints, "name", timezone.Name);
            addStringFilterIfNotEmpty(constraints, "id", timezone.Uid);
            addExternalIdFilterIfPresent(constraints, timezone.AdditionalParams);
            addSourceFilterIfPresent(constraints, timezone.AdditionalParams);

            request.GroupFilter.FilterConstraint.AddRange(constraints);
        }

        return request;
    }
    
    /// <summary>
    /// A missing key or a null value adds nothing. Text that is blank after ToString is dropped by
    /// addStringFilterIfNotEmpty.
    /// </summary>
    private void addExternalIdFilterIfPresent(List<FilterConstraint> constraints, IReadOnlyDictionary<string, object?> additionalParams)
    {
        if (additionalParams.TryGetValue("external_id", out var externalId) && externalId != null)
        {
            addStringFilterIfNotEmpty(constraints, "external_id", externalId.ToString()!);
        }
    }

    /// <summary>
    /// The model key is dralaria_source while the server field id is source; the two names differ
    /// on purpose in this mapping.
    /// </summary>
    private void addSourceFilterIfPresent(List<FilterConstraint> constraints, IReadOnlyDictionary<string, object?> additionalParams)
    {
        // A null stored under the key counts as absent, and non-string values are matched by their
        // ToString text.
        if (additionalParams.TryGetValue("dralaria_source", out var source) && source != null)
        {
            addStringFilterIfNotEmpty(constraints, "source", source.ToString()!);
        }
    }

    /// <summary>
    /// Null, empty and whitespace-only values add nothing, which lets callers pass model fields
    /// unchecked. A value such as "Sales" becomes one StringGroup whose single And entry compares
    /// fieldId against it with Matches.
    /// </summary>
    private void addStringFilterIfNotEmpty(List<FilterConstraint> constraints, string fieldId, string value)
    {
        if (!string.IsNullOrWhiteSpace(value))
        {
            constraints.Add(new FilterConstraint
            {
                StringGroup = new GroupStringConstraint
                {
                    And =
                    {
                        new StringConstraint
                        {
                            Id = fieldId,
                            Comparator = FieldStringComparator.Matches,
                            Value = value
                        }
                    }
                }
            });
        }
    }
}
