using Brivimex.AccessControl;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для удаления сущностей по ключам
    /// </summary>
    [global::System.Name("subjects_identifiers_by_keys_delete")]
    public class SubjectsIdentifiersDeleteByKeysArguments : EntityItems<IdentifierKey>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersDeleteByKeysArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersDeleteByKeysArguments(IdentifierKey id) : base(id) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersDeleteByKeysArguments(IEnumerable<IdentifierKey> ids) : base(ids) { }
    }
    #endregion
}
