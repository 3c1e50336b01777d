/*
 * Visual gathers optional arrays of icon, line and area styles under an id and a name. Each style
 * is a small record struct with its own id, and it keeps every value as a string. Visual is
 * read-only once built, while the three style structs have settable properties. Record equality
 * compares the arrays in Visual by reference, not by their contents.
 */
namespace dralaria.primitives.dto.meta;

public readonly record struct Visual
{
    public string Id { get; init; } = "";
    public string Name { get; init; } = "";
    public IconState[]? Icons { get; init; } = null;
    public LineState[]? Lines { get; init; } = null;
    public AreaState[]? Areas { get; init; } = null;

    /// <summary>
    /// The explicit parameterless constructor makes the property initializers run for new Visual(),
    /// but default(Visual) still leaves Id and Name null.
    /// </summary>
    public Visual() { }

    public Visual(string id,string name,IconState[]? icons=null,
        LineState[]? lines=null, AreaState[]? areas=null)
    {
        Id = id;
        Name = name;
        Icons = icons;
        Lines = lines;
        Areas = areas;
    }
}

public record struct IconState
{
    public string Id { get; set; } = "";
    public string Image { get; set; } = "";

    public IconState() { }

    public IconState(string id,string image)
    {
        Id = id;
        Image = image;
    }
}

public record struct LineState
{
    public string Id { get; set; } = "";
    public string Color { get; set; } = "";
    /// <summary>
    /// Width is stored as a string and is not checked as a number here.
    /// </summary>
    public string Width { get; set; } = "";
    public string Pattern { get; set; } = "";

    public LineState() { }

    public LineState(string id,string color,string width,string pattern)
    {
        Id = id;
        Color = color;
        Width = width;
        Pattern = pattern;
    }
}

public record struct AreaState
{
    public string Id { get; set; } = "";
    public string Color { get; set; } = "";
    public string Pattern { get; set; } = "";

    public AreaState() { }

    public AreaState(string id,string color,string pattern)
    {
        Id = id;
        Color = color;
        Pattern = pattern;
    }
}
