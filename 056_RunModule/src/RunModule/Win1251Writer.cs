using System.Text;

namespace RunModule;

/// <summary>
/// A string writer that reports Windows-1251 as its encoding to whatever writes through it.
/// </summary>
internal sealed class Win1251Writer : StringWriter
{
  private static readonly Encoding _encoding = Encoding.GetEncoding(1251);

  public override Encoding Encoding => Win1251Writer._encoding;
}
