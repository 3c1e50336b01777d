/*
 * Builds the paged list requests sent to the access-manager service for departments, access
 * levels, people and timezones. Every request asks for 100 records starting at the caller's page
 * offset and always carries a GroupFilter, so constraints can be appended without a null check.
 * With no sample object, that filter stays empty. When a sample object is given, its non-blank
 * string fields become separate "matches" constraints through one shared helper. People requests
 * can also add one identifier filter for each converted access identifier.
 */
using System;
using System.Collections.Generic;
using Ixraren.Am;
using dralaria.ixraren.driver.module.adapters.access_manager.extensions;
using dralaria.boilerplate.data.model;

namespace dralaria.ixraren.driver.module.adapters.access_manager;

internal class RequestFactory : IRequestFactory
{
    /// <summary>
    /// For example, a department with Name "Sales" and an empty Uid yields one constraint on
    /// "name". A null department yields a request with no constraints at all.
    /// </summary>
    public ListDepartmentsRequest CreateDepartmentRequest(int pageOffset, Department department = null)
    {
        var request = new ListDepartmentsRequest()
        {
            Includes = new DepartmentFieldsInclude(),
            Token = new PageToken
            {
                PageSize = 100,
                PageOffset = pageOffset
            },
            GroupFilter = new GroupFilter()
        };

        if (department is not null)
        {
            var constraints = new List<FilterConstraint>();

            addStringFilterIfNotEmpty(constraints, "name", department.Name);
            addStringFilterIfNotEmpty(constraints, "id", department.Uid);

            request.GroupFilter.FilterConstraint.AddRange(constraints);
        }

        return request;
    }

    public ListLevelsRequest CreateLevelRequest(int pageOffset, Level level = null)
    {
        var request = new ListLevelsRequest()
        {
            Includes = new LevelFieldsInclude(),
            Token = new PageToken
            {
                PageSize = 100,
                PageOffset = pageOffset
            },
            GroupFilter = new GroupFilter()
        };

        if (level is not null)
        {
            var constraints = new List<FilterConstraint>();

            addStringFilterIfNotEmpty(constraints, "name", level.Name);
            addStringFilterIfNotEmpty(constraints, "id", level.Uid);

            request.GroupFilter.FilterConstraint.AddRange(constraints);
        }

        return request;
    }

    /// <summary>
    /// Unlike the other builders, this one asks for levels, timezones, intervals, identifiers,
    /// photo, biometrics and access points alongside each person, and it can match on id, name,
    /// surname and patronymic.
    /// </summary>
    public ListPeopleRequest CreatePeopleRequest(int pageOffset, Person person = null)
    {
        var request =  new ListPeopleRequest()
        {
            Includes = new PeopleFieldsInclude
            {
                IncludeLevels = true,
                IncludeTimezones = true,
                IncludeTimezoneIntervals = true,
                IncludeIdentifiers = true,
                IncludePhoto = true,
                IncludeBiometrics = true,
                IncludeAccessPoints = true
            },
            Token = new PageToken
            {
                PageSize = 100,
                PageOffset = pageOffset
            },
            GroupFilter = new GroupFilter()
        };

        if (person is not null)
        {
            var constraints = new List<FilterConstraint>();

            if (!string.IsNullOrEmpty(person.Uid))
            {
                addStringFilterIfNotEmpty(constraints, "id", person.Uid);
            }

            // person.Bio is dereferenced without a check, so a person passed here must have Bio
            // set or a NullReferenceException follows.
            if (!string.IsNullOrEmpty(person.Bio.Name))
            {
                addStringFilterIfNotEmpty(constraints, "name", person.Bio.Name);
            }

            if (!string.IsNullOrEmpty(person.Bio.Surname))
            {
                addStringFilterIfNotEmpty(constraints, "surname", person.Bio.Surname);
            }

            if (!string.IsNullOrEmpty(person.Bio.Patronymic))
            {
                addStringFilterIfNotEmpty(constraints, "patronymic", person.Bio.Patronymic);
            }

            request.GroupFilter.FilterConstraint.AddRange(constraints);
        }

        // The property pattern is true only when person, its AccessData and the Identifiers
        // collection are all non-null, so any of them being null skips identifier filtering.
        if (person is { AccessData.Identifiers: not null })
        {
            foreach (var identifier in person.AccessData.Identifiers)
            {
                // A converted descriptor with no Identifier part adds no filter. Each remaining
                // one contributes its Code as a separate PersonIdentifierFilter.
                IdentifierDescriptor code = identifier.Convert();
                if (code.Identifier != null)
                {
                    Ixraren.Am.ListPeopleRequest.Types.PersonIdentifierFilter filterIdentifier = new()
                    {
                        Identifier = code.Identifier.Code
                    };
                    request.IdentifierFilter.Add(filterIdentifier);
                }
            }
        }

        return request;
    }

    public ListTimezonesRequest CreateTimeZoneRequest(int pageOffset, Timezone timezone = null)
    {
        var request =  new ListTimezonesRequest ()
        {
            Includes = new TimezoneFieldsInclude(),
            Token = new PageToken
            {
                PageSize = 100,
                PageOffset = pageOffset
            },
            GroupFilter = new GroupFilter()
        };

        if (timezone is not null)
        {
            var constraints = new List<FilterConstraint>();

            addStringFilterIfNotEmpty(constraints, "name", timezone.Name);
            addStringFilterIfNotEmpty(constraints, "id", timezone.Uid);

            request.GroupFilter.FilterConstraint.AddRange(constraints);
        }

        return request;
    }

    /// <summary>
    /// Adds one FilterConstraint holding a single-element And group, whose StringConstraint
    /// compares field fieldId to value with the Matches comparator. Null, empty and whitespace-only
    /// values such as "  " add nothing, which is why a sample object with no usable fields leaves
    /// the filter empty.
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
                    },
                }
            });
        }
    }
}
