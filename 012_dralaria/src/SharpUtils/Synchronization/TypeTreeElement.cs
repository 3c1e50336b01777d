using System.Collections.Generic;
using System.Linq;

namespace SharpUtils.Synchronization
{
    /// <summary>
    /// A node in a tree of core types. Its child list is fixed at construction.
    /// </summary>
    public sealed class TypeTreeElement
    {
        /// <summary>
        /// Тип ядерного объекта
        /// </summary>
        public readonly string CoreType;
        /// <summary>
        /// Дочерние объекты
        /// </summary>
        public readonly IReadOnlyList<TypeTreeElement> Children;
        /// <summary>
        /// Создает экземпляр класса.
        /// </summary>
        /// <param name="coreType">Ядерный Тип</param>
        public TypeTreeElement(string coreType)
        {
            CoreType = coreType;
            Children = new List<TypeTreeElement>();
        }
        /// <summary>
        /// Создает экземпляр класса.
        /// </summary>
        /// <param name="coreType">Ядерный Тип</param>
        /// <param name="children">Массив универсальных элементов, дочерним для этого элемента.</param>
        public TypeTreeElement(string coreType, params TypeTreeElement[] children)
        {
            CoreType = coreType;
            // The params array is copied, so later changes to it do not affect the tree. A null
            // array throws.
            Children = children.ToList();
        }
    }
}
