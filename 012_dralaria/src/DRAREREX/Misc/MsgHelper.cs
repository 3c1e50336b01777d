using System;
using System.Collections.Generic;

namespace DRAREREX.Misc;

using SourcesListMsg = List<byte[]>;

/// <summary>
/// Представляет вспомогательный класс, предоставляющий средства для работы с параметрами сообщения Msg.
/// </summary>
public class MsgHelper
{
    //статическое поле и функци, которые используются для формирования имен параметров сообщения
    //когда в них передаются списки. На вход получаем имя параметра - результат с индексом.
    private const string INDEX = "{0}.{1}";

    #region getting params
    /// <summary>
    /// Чтение значения параметра как Guid
    /// </summary>
    /// <param name="msg">Сообщение</param>
    /// <param name="name">Имя параметра</param>
    /// <returns>Значение</returns>
    public static Guid GetGuid(Msg msg, string name)
    {
        // A missing parameter gives default(Guid), which is indistinguishable from a real empty
        // guid.
        return Get(msg, name, () => msg.GetParamAsGuid(name));
    }
    /// <summary>
    /// Чтение значения параметра как DateTime
    /// </summary>
    /// <param name="msg">Сообщение</param>
    /// <param name="name">Имя параметра</param>
    /// <returns>Значение</returns>
    public static DateTime GetTime(Msg msg, string name)
    {
        // A missing parameter gives DateTime.MinValue.
        return Get(msg, name, () => msg.GetParamAsDate(name));
    }
    /// <summary>
    /// Чтение значения параметра string
    /// </summary>
    /// <param name="msg">Сообщение</param>
    /// <param name="name">Имя параметра</param>
    /// <returns>Значение</returns>
    public static string GetString(Msg msg, string name)
    {
        // A missing parameter gives null.
        return Get(msg, name, () => msg.GetParam(name));
    }
    /// <summary>
    /// Чтение значения параметра как int32
    /// </summary>
    /// <param name="msg">Сообщение</param>
    /// <param name="name">Имя параметра</param>
    /// <returns>Значение</returns>
    public static int GetInt(Msg msg, string name)
    {
        // A missing parameter gives 0, which is indistinguishable from a stored 0.
        return Get(msg, name, () => msg.GetParamAsInt32(name));
    }
    /// <summary>
    /// Чтение значения параметра как byte[] (кодирован base64)
    /// </summary>
    /// <param name="msg">Сообщение</param>
    /// <param name="name">Имя параметра</param>
    /// <returns>Значение</returns>
    public static byte[] GetByteArray(Msg msg, string name)
    {
        // A missing parameter passes null to FromBase64String, which throws; malformed text throws
        // FormatException.
        return Convert.FromBase64String(GetString(msg, name));
    }
    /// <summary>
    /// Чтение значения параметра как список byte[] (каждый кодирован base64)
    /// </summary>
    /// <param name="msg">Сообщение</param>
    /// <param name="name">Имя параметра</param>
    /// <returns>Значение</returns>
    public static SourcesListMsg GetByteArrays(Msg msg, string name)
    {
        // Each element is read from its own indexed parameter, for example "src.0" and "src.1".
        return GetList(msg, name, paramName => GetByteArray(msg, paramName));
    }
    /// <summary>
    /// Чтение значения параметра как List<T>
    /// </summary>
    /// <typeparam name="T">Тип данных</typeparam>
    /// <param name="msg">Сообщение</param>
    /// <param name="name">Имя параметра</param>
    /// <param name="getter">Функция, возвращающая значение T</param>
    /// <returns>Значение</returns>
    public static List<T> GetList<T>(Msg msg, string name, Func<string, T> getter)
    {
        //получаем количество
        int count = msg.GetCount(name);

        // A count of zero or less gives an empty list.
        List<T> ret = new();
        for (int i = 0; i < count; i++)
        {
            string index_name = ParamName(name, i);
            // A missing element becomes default(T) at its index, so indexes stay aligned with the
            // stored count.
            ret.Add(Get(msg, index_name, () => getter(index_name)));
        }
        return ret;
    }
    #endregion

    /// <summary>
    /// Формирование имени параметра
    /// </summary>
    /// <param name="name">Имя</param>
    /// <param name="index">Индекс</param>
    /// <returns>Строка</returns>
    public static string ParamName(string name, int index)
    {
        // For example, ("src", 2) gives "src.2", the same name that SetList writes for the third
        // element.
        return string.Format(INDEX, name, index);
    }

    #region setting params
    /// <summary>
    /// Writes the count first, then one parameter per element under ParamName; a null list leaves
    /// the message unchanged.
    /// </summary>
    public static void SetList<T>(Msg msg, string name, List<T> values)
    {
        if (values != null)
        {
            int count = values.Count;
            //формируем переменную в сообщении, хранящую количество элементов списка
            msg.SetCount(name, count);
            for (int i = 0; i < count; i++)
            {
                //формируем переменные в сообщении, хранящие значения элементов списка
                msg.SetParam(ParamName(name, i), values[i]);
            }
        }
    }
    #endregion
    private static T Get<T>(Msg msg, string name, Func<T> getter)
    {
        // The getter runs only when the parameter exists, so typed reads never see an absent name.
        return msg.ContainsParam(name) ?
            getter() :
            default(T);
    }
}
