namespace SharpUtils.Synchronization
{
    /// <summary>
    /// Contract for comparing and syncing one stored element S with tree objects T.
    /// </summary>
    public interface ISyncObject<T, S> where T : TreeBase where S : class
    {
        // Общие методы
        string CoreType { get; }
        S SyncElement { get; }
        IReadOnlyDictionary<string, object> GetProps(PropModes propMode);

        /// <summary>
        /// Перечисление дочерних объектов (составная часть данного ISyncObject).
        /// </summary>
        /// <remarks>
        /// Данное перечисление применяется как при синхронизации объектов, так и при последующем отображении объекта.
        /// </remarks>
        IEnumerable<ISyncObject<T, S>> Children { get; }

        /// <summary>
        /// Проверка логического равенства.
        /// </summary>
        /// <param name="obj">Объект для сравнения.</param>
        /// <example>Устройства равны по id, контроллеры - логически равны, если их CompareObj значения равны т.е., интегрированные в них домофон/камера не важны.</example>
        bool LogicEquals(T obj);

        string CreateName(string id);  // Дополнительные действия над именем и идентификатором (например, для контроллера - удалить id: префикс)

        string GetMarker();         // Метка создания всех объектов для данного ISyncObject<T>, собранная из свойств системы (если объект не наследует AccessControlBase)

        /// <summary>
        /// Получить свойства объекта, которые необходимо задать после его создания
        /// </summary>
        /// <param name="propMode">Режим вызова (создание нового объекта/обновление существующего)</param>
        /// <param name="objToTypeIdFunc">Функция вычисления <c>TYPE</c><c>:</c><c>id</c> объекта</param>
        /// <returns>Перечисление свойств объекта</returns>
        IReadOnlyDictionary<string, object> GetDeferredProps(PropModes propMode, Func<S, Tuple<string, string>> objToTypeIdFunc);
    }


    /// <summary>
    /// Selects whether properties are computed for a new object or an existing one.
    /// </summary>
    public enum PropModes
    {
        Update,
        Create
    }


    [Flags]
    public enum SyncFlags
    {
        DeleteUnnecessary = 0x1, // Удалить "лишние" объекты
        UpdateExisting = 0x2, // Обновить существующие объекты
        CreateNew = 0x4, // Создать отсутствующие объекты
        /// <summary>
        /// Combines the three operations; IdIncrementOnly is separate and not included.
        /// </summary>
        Full = DeleteUnnecessary | UpdateExisting | CreateNew,
        IdIncrementOnly = 0x10  // Для ISyncObject&lt;PersonBase, PersonText&gt; - добавлять только новые объекты (игнорировать : FirstName, LastName, Patronymic)
    }
}
