namespace System.Text;

/// <summary>
/// Transliterates Russian Cyrillic letters to Latin ones (as in the machine-readable zone of
/// passports), so a text can be written to a card in a single-byte encoding; other characters stay.
/// </summary>
public static class CyrillicToLatin
{
    private const string Cyrillic = "абвгдеёжзийклмнопрстуфхцчшщъыьэюя";
    private static readonly string[] Latin =
    [
        "a", "b", "v", "g", "d", "e", "e", "zh", "z", "i", "i", "k", "l", "m", "n", "o", "p", "r", "s", "t", "u", "f", "kh",
        "ts", "ch", "sh", "shch", "ie", "y", "", "e", "iu", "ia",
    ];

    public static string Convert(this string @this)
    {
        if (@this is null) return null;
        var result = new StringBuilder(@this.Length);
        foreach (var character in @this)
        {
            var index = Cyrillic.IndexOf(char.ToLowerInvariant(character));
            if (index < 0) result.Append(character);
            else if (char.IsUpper(character)) result.Append(Latin[index].ToUpperInvariant());
            else result.Append(Latin[index]);
        }
        return result.ToString();
    }
}
