using System;

namespace DRAREREX.Misc
{
    /// <summary>
    /// Конейнер аргументов события.
    /// </summary>
    /// <typeparam name="T">Тип передаваемых данных.</typeparam>
    public class ContainingEventArgs<T> : EventArgs
    {
        /// <summary>
        /// The data is set once and cannot be replaced after construction.
        /// </summary>
        public ContainingEventArgs(T data)
        {
            Data = data;
        }

        /// <summary>
        /// Данные события.
        /// </summary>
        public T Data
        {
            get;
            private set;
        }

        /// <summary>
        /// Строковое представление данных
        /// </summary>
        public override string ToString()
        {
            // Throws NullReferenceException if Data is null.
            return Data.ToString();
        }
    }

    /// <summary>
    /// Handler signature for events whose arguments carry a value of type T.
    /// </summary>
    public delegate void ContainingEventHandler<T>(object sender, ContainingEventArgs<T> e);
}
