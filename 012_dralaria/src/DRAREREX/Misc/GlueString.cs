using System.Text;

namespace DRAREREX.Misc;

/// <summary>
/// Provides operators for concatenation <see cref="string"/>s with separator 
/// </summary>
public class GlueString
{
    /// <summary>
    /// Gets or sets <see cref="string"/> separator
    /// </summary>
    public string Separator { get; set; }
    private readonly StringBuilder _builder = new();
    /// <summary>
    /// With no argument the separator is null, so pieces are joined with nothing between them.
    /// </summary>
    public GlueString(string separator = default)
    {
        Separator = separator;
    }

    /// <returns><see cref="string"/> concatenated</returns>
    public override string ToString()
    {
        return _builder.ToString();
    }

    /// <summary>
    /// Appends to current concatenated <see cref="string"/>
    /// </summary>
    /// <param name="glue">Assigns <see cref="GlueString"/> for appension</param>
    /// <param name="s"><see cref="string"/> for appension.</param>
    /// <returns> <see cref="GlueString"/> with appended string</returns>
    public static GlueString operator +(GlueString glue, string s)
    {
        // A null left operand throws ArgumentNullException.
        ParameterHelper.CheckNull(glue);
        // The separator goes only between pieces: not before the first, and not before a null or
        // empty piece.
        if (glue._builder.Length > 0 && !string.IsNullOrEmpty(s))
        {
            glue._builder.Append(glue.Separator);
        }
        // A null or empty piece appends nothing.
        glue._builder.Append(s);
        return glue;
    }

    /// <summary>
    /// Returns value of <paramref name="o"/>.ToString() appended to<paramref name="glue"/>
    /// </summary>
    /// <param name="glue"><see cref="GlueString"/> for appension a value</param>
    /// <param name="o"><see cref="object"/> for appension</param>
    /// <returns><see cref="GlueString"/> with appended string</returns>
    public static GlueString operator +(GlueString glue, object o)
    {
        // A null object is treated like a null string and appends nothing.
        return glue + o?.ToString();
    }

    /// <returns><see cref="string"/> representation of <paramref name="glue"/> if exists</returns>
    public static implicit operator string(GlueString glue)
    {
        // A null instance converts to null instead of throwing.
        return glue?.ToString();
    }
}
