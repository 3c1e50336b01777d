namespace dralaria.boilerplate.data.model;

/// <summary>
/// Методы-расширения для типизированных объектов-запросов базы данных.
/// </summary>
public static class ModelExtension
{
    /// <summary>
    /// ВременнАя зона, always
    /// </summary>
    /// <param name="tz">ВременнАя зона.</param>
    public static bool IsAlways(this Timezone tz) => tz.Uid == "always";

    /// <summary>
    /// ВременнАя зона, never
    /// </summary>
    /// <param name="tz">ВременнАя зона.</param>
    public static bool IsNever(this Timezone tz) => tz.Uid == "never";

    /// <summary>
    /// Уровень доступа, everywhere
    /// </summary>
    /// <param name="lvl"></param>
    /// <returns></returns>
    public static bool IsEverywhere(this Level lvl) => lvl.Uid == "everywhere";

    /// <summary>
    /// Уровень доступа, nowhere
    /// </summary>
    /// <param name="lvl"></param>
    /// <returns></returns>
    public static bool IsNowhere(this Level lvl) => lvl.Uid == "nowhere";

    /// <summary>
    /// Уровни доступа включают контроллер, с данным Uid.
    /// </summary>
    /// <param name="p">Данные о посетителе.</param>
    /// <param name="uid">Uid контроллера</param>
    public static bool IsOwner(this Person p, string uid) => p.AccessData.Levels.Any(x => IsEverywhere(x) || x.AccessPoints.Any(a => a.Uid == uid));

    /// <summary>
    /// Расширение получения email из дополнительных параметров человека
    /// </summary>
    /// <param name="p">данные о посетителе.</param>
    /// <remarks>Если почта пустая, то проверять результат на пустую строку. Если придет null, то он вернется как "".</remarks>
    public static string GetEmail(this Person p) =>
        p.AdditionalParams.TryGetValue("email", out var result) ? result?.ToString() ?? "" : "";

    /// <summary>
    /// Рекурсивный обход подразделения
    /// </summary>
    public static IEnumerable<Department> SelectMany(this Department department)
    {
        // The department itself comes first, so the order is pre-order and the sequence is never
        // empty. The walk is lazy, so nothing is visited until the result is enumerated.
        yield return department;
        // Descends depth-first into each child before moving on to the next sibling. This assumes
        // a tree: a department reachable from itself would be yielded repeatedly without end.
        foreach (var child in department.Departments)
            foreach (var descendant in child.SelectMany())
                yield return descendant;
    }
}
