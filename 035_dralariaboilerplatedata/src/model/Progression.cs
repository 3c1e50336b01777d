/*
 * Progress report made of a percentage, a done flag, an error and a text, with factory helpers
 * that fill in the common cases.
 */
namespace dralaria.boilerplate.data.model;

using dralaria.boilerplate.data.enumeration;

public record struct Progression( float Percentage, bool IsDone, DataError Error, string Description = "" )
{
    /// <summary>
    /// The percentage is printed only for NoError with a non-negative value, using the current
    /// culture's decimal sign. For example, Create(42.5f, "copying") gives "42.50% copying". Any
    /// other case prints "(Error) Description".
    /// </summary>
    public override string ToString() => Error switch
    {
        DataError.NoError when Percentage >= 0f => string.IsNullOrEmpty( Description ) ? $"{Percentage:0.00}%" : $"{Percentage:0.00}% {Description}",
        _ => $"({Error}) {Description}"
    };

    /// <summary>
    /// Lets callers give only a percentage, with Description set to empty. default(Progression)
    /// still has a null Description, which ToString tolerates.
    /// </summary>
    public Progression( float percentage, bool isDone = false, DataError error = DataError.NoError ) : this( percentage, isDone, error, "" ) { }

    public static Progression Create( float progress ) => new( progress, false, DataError.NoError );

    public static Progression Create( float progress, string desc ) => new( progress, false, DataError.NoError, desc );

    public static Progression Create( string desc ) => new( 0f, false, DataError.NoError, desc );

    /// <summary>
    /// Marks completion by setting the percentage to 100 and IsDone to true.
    /// </summary>
    public static Progression CreateDone( string desc ) => new( 100f, true, DataError.NoError, desc );
}
