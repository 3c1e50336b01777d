using System;
using System.Linq;

namespace DRAREREX.Misc.Array
{
    /// <summary>
    /// Contains most usable LINQ extensions for all arrays.
    /// </summary>
    public static class ArrayHelper
    {
        /// <summary>
        /// Converts all elements of an array to a new <see cref="Array"/> of compatible type.
        /// </summary>
        /// <typeparam name="T">The type of the elements of the <paramref name="array"/>.</typeparam>
        /// <typeparam name="TOutput">The type of the destination <see cref="Array"/> containing the converted elements.</typeparam>
        /// <param name="array">The source <see cref="Array"/> to convert.</param>
        /// <param name="converter">A <see cref="System.Converter{TInput,TOutput}"/> that converts each element
        /// from one array type to another array type.</param>
        /// <returns>An <see cref="Array"/> of the target type containing the converted elements from the source <see cref="Array"/>,
        /// or <see langword="null"/> if <paramref name="array"/> is <see langword="null"/>.</returns>
        public static TOutput[] ConvertAll<T, TOutput>(this T[] array, Converter<T, TOutput> converter)
        {
            // A null array yields null rather than an empty array, so callers must check for null
            // before using the result.
            return array == null ? null : System.Array.ConvertAll(array, converter);
        }

        /// <summary>
        /// Does nothing on a null array, matching the null handling of ConvertAll.
        /// </summary>
        public static void ForEach<T>(this T[] array, Action<T> action)
        {
            if (array != null) System.Array.ForEach(array, action);
        }

        /// <summary>
        /// Adds an <see cref="array"/> to another one.
        /// </summary>
        /// <typeparam name="T">The type of the elements of the <paramref name="array1"/> and <paramref name="array2"/>.</typeparam>
        /// <param name="array1">First array.</param>
        /// <param name="array2">An array to add to the end of the <paramref name="array1"/> array elements.</param>
        /// <returns>Result array with included <paramref name="array2"/>.</returns>
        /// <seealso cref="Array.Copy(Array, int, Array, int, int)"/>
        /// <seealso cref="Array.Resize{T}"/>
        public static T[] Add<T>(this T[] array1, T[] array2)
        {
            // Null on either side counts as empty, so the result is never null.
            if (array1 == null) array1 = new T[0];
            if (array2 == null) array2 = new T[0];
            var res = array1;
            // Array.Resize allocates a new array and copies array1 into it, so array1 itself is
            // left unchanged.
            System.Array.Resize(ref res, array1.Length + array2.Length);
            // array2 goes right after the old length; for example, lengths 3 and 2 give indexes 3
            // and 4.
            System.Array.Copy(array2, 0, res, array1.Length, array2.Length);
            return res;
        }

        /// <summary>
        /// Adds a <see cref="item" /> to the end of the another array
        /// </summary>
        /// <typeparam name="T">The type of the elements of the <paramref name="array"/> and <paramref name="item"/>.</typeparam>
        /// <param name="array">The first array.</param>
        /// <param name="item">The item to add to the end of the <paramref name="array"/> array elements.</param>
        /// <returns>Result array with included <paramref name="item"/>.</returns>
        /// <seealso cref="Add{T}(T[],T[])"/>
        public static T[] Add<T>(this T[] array, T item)
        {
            // Wraps the single item in a one-element array so that both overloads share the same
            // copy logic.
            return Add(array, new[] {item});
        }

        /// <summary>
        /// Removes a corresponding items from the array.
        /// </summary>
        /// <typeparam name="T">The type of the elements of the <paramref name="array"/>.</typeparam>
        /// <param name="array">The array from which needed to delete the specified item.</param>
        /// <param name="element">Deleting item.</param>
        public static T[] Remove<T>(this T[] array, T element)
        {
            // Removes every element equal to the given one, not only the first. Object.Equals
            // handles null elements.
            return array.Remove(t => Equals(t, element));
        }

        /// <summary>
        /// Removes it from the collection if there's the matching item.
        /// </summary>
        /// <typeparam name="T">The type of the elements of the <paramref name="array"/>.</typeparam>
        /// <param name="array">The array from which needed to delete the specified item.</param>
        /// <param name="predicate">The predicate for checking items to delete.</param>
        public static T[] Remove<T>(this T[] array, Func<T, bool> predicate)
        {
            ParameterHelper.CheckNull(predicate);
            // A null array returns null, but a null predicate is checked first.
            return array?.Where(t => !predicate(t)).ToArray();
        }

        /// <summary>
        /// Removes element at the specified position.
        /// </summary>
        /// <typeparam name="T">The type of the elements of the <paramref name="array"/>.</typeparam>
        /// <param name="array">The array from which element will be removed.</param>
        /// <param name="index">The index of the array element to remove.</param>
        public static T[] RemoveAt<T>(this T[] array, int index)
        {
            ParameterHelper.CheckNull(array);
            // An index outside the range removes nothing and returns a same-length copy. A null
            // array is rejected here, unlike in Remove.
            return array.Where((t, i) => i != index).ToArray();
        }

        /// <summary>
        /// Searches for an element that matches the conditions defined by the specified predicate, and returns the first occurrence within the entire <see cref="Array"/>.
        /// </summary>
        /// <typeparam name="T">The type of the elements of the <paramref name="array"/>.</typeparam>
        /// <param name="array"><see cref="Array"/> to search.</param>
        /// <param name="predicate">The <see cref="Func{T, Boolean}"/> delegate that defines the conditions of the element to search for.</param>
        /// <returns>The first element that matches the conditions defined by the specified predicate, if found; otherwise, default value of <typeparamref name="T"/> type.</returns>
        public static T Find<T>(this T[] array, Func<T, bool> predicate)
        {
            ParameterHelper.CheckNull(predicate);
            // The result is default(T) both when nothing matches and when the array is null, so
            // those cases cannot be told apart.
            return array == null ? default(T) : array.FirstOrDefault(predicate);
        }
    }
}
