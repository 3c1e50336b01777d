using System.Globalization;

namespace dralaria.driver.risco.module.protocol
{
  /// <summary>
  /// Message text: "CMD" is a command, "CMD?" a read and "CMD=VALUE" a write, a read's answer or a
  /// panel event. Answers to commands and writes are ACK or an error code.
  /// </summary>
  internal class RiscoMsg
  {
    internal MsgType Type { get; }
    internal string Cmd { get; }
    internal string? Value { get; }

    internal RiscoMsg(string text)
    {
      int eq = text.IndexOf('=');
      if (text.EndsWith('?'))
        (Type, Cmd) = (MsgType.Read, text[..^1]);
      else if (eq >= 0)
        (Type, Cmd, Value) = (MsgType.Write, text[..eq], text[(eq + 1)..]);
      else
        (Type, Cmd) = (MsgType.Cmd, text);
    }

    internal RiscoMsg(string cmd, object value) =>
      (Type, Cmd, Value) = (MsgType.Write, cmd, Convert.ToString(value, CultureInfo.InvariantCulture));

    internal T? GetValue<T>() =>
      Value is null ? default : (T)Convert.ChangeType(Value, typeof(T), CultureInfo.InvariantCulture);

    public override string ToString() => Type switch
    {
      MsgType.Read => Cmd + "?",
      MsgType.Write => $"{Cmd}={Value}",
      _ => Cmd
    };
  }

  internal static class Protocol
  {
    internal static class ResultCode
    {
      /// <summary>
      /// The panel refuses a request with N and two digits, for example N04.
      /// </summary>
      internal static bool IsError(string code) =>
        code.Length == 3 && code[0] == 'N' && char.IsAsciiDigit(code[1]) && char.IsAsciiDigit(code[2]);
    }
  }

  internal class RiscoException(string code) : Exception($"Panel answered {code}");
}
