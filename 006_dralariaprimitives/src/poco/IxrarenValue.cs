using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using System;
using System.Collections.Concurrent;
using System.Text.Json;

namespace dralaria.primitives.poco
{
    /// <summary>
    /// Класс концепта значения
    /// </summary>
    public abstract class IxrarenValue : IxrarenNode<IxrarenValue>
    {
        public abstract string Type { get; }
        /// <summary>
        /// Метод получения значения в типе T
        /// </summary>
        /// <typeparam name="T">Тип</typeparam>
        /// <returns>Значение</returns>
        public abstract T GetValue<T>();

        /// <summary>
        /// Метод получения значения в типе object
        /// </summary>
        /// <returns>Значение</returns>
        public abstract object? GetValue();

        /// <summary>
        /// Метод получения значения по умолчанию в типе T
        /// </summary>
        /// <typeparam name="T">Тип</typeparam>
        /// <returns>Значение</returns>
        public abstract T GetDefaultValue<T>();

        /// <summary>
        /// Отображаемое имя
        /// </summary>
        public string? FriendlyName { get; }

        /// <summary>
        /// Конструктор класса IxrarenValue
        /// </summary>
        /// <param name="uid">UID</param>
        /// <param name="name">Отображаемое имя</param>
        public IxrarenValue(string uid, string? name)
        {
            FriendlyName = name;
            Uid = uid;
        }
    }
    /// <summary>
    /// Класс концепта значения заданного типа
    /// </summary>
    /// <typeparam name="TValue">Тип значения</typeparam>
    public partial class IxrarenValue<TValue> : IxrarenValue
    {
        /// <summary>
        /// Само значение
        /// </summary>
        public TValue Value { get; }

        /// <summary>
        /// Значение по умолчанию
        /// </summary>
        public TValue DefaultValue { get; }

        /// <summary>
        /// Any child makes the value a "group", whatever Value holds.
        /// </summary>
        public override string Type => Children.Count > 0 ? "group" : getTypeName(Value);
        public override T GetDefaultValue<T>() => getT<T>(DefaultValue);
        public override T GetValue<T>() => getT<T>(Value);

        /// <summary>
        /// The id becomes Uid through the base constructor.
        /// </summary>
        public IxrarenValue(string id, TValue value, TValue defaultValue, string? name) : base(id, name)
        {
            Value = value;
            DefaultValue = defaultValue;

        }
        /// <summary>
        /// A null Value matches no type pattern and yields "custom". So do long, double and any
        /// other type not listed.
        /// </summary>
        private static string getTypeName(TValue v) => v switch
        {
            string => "string",
            int => "integer",
            _ => "custom"
        };

        private static T getT<T>(TValue v) => v is T t ? t : (T)Convert.ChangeType(v, typeof(T))!;

        /// <summary>
        /// Value types come back boxed.
        /// </summary>
        public override object? GetValue()
        {
            return Value;
        }
    }
}
