/*
 * Holds the validation failures for an entity. The result counts as valid exactly when that list
 * is empty, and its text form joins the failures' error messages with a separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

namespace Brivimex.Validation
{
  /// <summary>Entity validation result object.</summary>
  public class EntityValidationResult
  {
    private readonly List<EntityValidationFailure> _errors;

    /// <summary>Default constructor.</summary>
    public EntityValidationResult()
    {
      _errors = new List<EntityValidationFailure>();
    }

    /// <summary>Single error constructor.</summary>
    public EntityValidationResult(EntityValidationFailure failure)
    {
      // A null failure is kept here as given, so it still counts toward Errors and makes IsValid
      // false.
      _errors = new List<EntityValidationFailure> { failure };
    }

    /// <summary>Full constructor.</summary>
    public EntityValidationResult(IEnumerable<EntityValidationFailure> failures)
    {
      // Null entries are dropped, so a sequence holding only nulls yields a valid result.
      _errors = failures.Where(failure => failure != null).ToList();
    }

    internal EntityValidationResult(List<EntityValidationFailure> errors)
    {
      // The caller's list is stored without copying, so later changes to it show in Errors and
      // IsValid.
      _errors = errors;
    }

    /// <summary>Entity is valid.</summary>
    [JsonProperty(PropertyName = "is_valid")]
    public virtual bool IsValid => Errors.Count == 0;

    /// <summary>Validation errors.</summary>
    [JsonProperty(PropertyName = "errors")]
    public List<EntityValidationFailure> Errors => _errors;

    /// <inheritdoc />
    public override string ToString()
    {
      return ToString(Environment.NewLine);
    }

    /// <summary>See ToString().</summary>
    /// <param name="separator">Error messages separator.</param>
    public string ToString(string separator)
    {
      return string.Join(separator, _errors.Select(failure => failure.ErrorMessage));
    }
  }
}
