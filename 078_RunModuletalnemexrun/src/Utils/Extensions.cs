using System.Text;

namespace RunModule.talnemex_run.Utils;
internal static class Extensions
{
    /// <summary>
    /// Объединяет элементы коллекции в одну строку
    /// </summary>
    /// <param name="source">Коллекция для обработки</param>
    /// <returns>Сформированная строка</returns>
    public static string EnumerableToString<T>(this IEnumerable<T> source, string format = "{0}")
    {
        var message = new StringBuilder();
        message.Append("[");
        foreach (var item in source)
        {
            message.AppendFormat(format, item);
            message.Append(" ");
        }
        // Drops the trailing space only when at least one item was written. Items 1 and 2 give "[1
        // 2]", and an empty source gives "[]".
        if (message.Length > 1)
            message.Remove(message.Length - 1, 1);
        message.AppendFormat("]");
        return message.ToString();
    }
}
