using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace dralaria.primitives.poco
{
    /// <summary>
    /// Класс концепта элемента. Содержит всю необходимую информацию о концепте элемента АИИС КУЭ и методы для взаимодействия с ним.
    /// </summary>
    public class IxrarenUnit : IxrarenNode<IUnit>, IUnit
    {
        /// <summary>
        /// InternalType and Type are fixed at construction and, with Settings, are all that Equals
        /// compares.
        /// </summary>
        public string InternalType { get; private init; }
        public string Name { get; set; }
        public ISettings Settings { get; private set; }
        public UnitType Type { get; private init; }
        /// <summary>
        /// ModelUID is new for every instance, so two units built from the same data get different
        /// values.
        /// </summary>
        public Guid ModelUID { get; } = Guid.NewGuid();
        /// <summary>
        /// No constructor here sets IsActive, so it starts false, and only this class or derived
        /// types can change it.
        /// </summary>
        public bool IsActive { get;  protected set; }
        public IStates ListCurrentStates { get; private set; }

        /// <summary>
        /// Метод для изменения имени элемента.
        /// </summary>
        /// <param name="name">Новое имя</param>
        public void SetName(string name) => Name = name;

        /// <summary>
        /// Конструктор концепта элемента
        /// </summary>
        /// <param name="uid">UID элемента</param>
        /// <param name="internalType">Internal Type элемента</param>
        /// <param name="name">Внутреннее имя элемента</param>
        /// <param name="type">Тип элемента</param>
        public IxrarenUnit(string uid, string internalType, string name, UnitType type)
        {
            Uid = uid;
            InternalType = internalType;
            Name = name;
            Type = type;
            // Without given settings the unit starts with an empty dictionary. Without given
            // states it starts with an empty IxrarenStates, which keeps one state per name.
            Settings = new IxrarenSettings<object>(new ConcurrentDictionary<string, object>());
            ListCurrentStates = new IxrarenStates();
        }

        /// <summary>
        /// Конструктор концепта элемента
        /// </summary>
        /// <param name="uid">UID элемента</param>
        /// <param name="internalType">Internal Type элемента</param>
        /// <param name="name">Внутреннее имя элемента</param>
        /// <param name="type">Тип элемента</param>
        public IxrarenUnit(string uid, string internalType, string name, UnitType type, IStates states)
        {
            Uid = uid;
            InternalType = internalType;
            Name = name;
            Type = type;
            Settings = new IxrarenSettings<object>(new ConcurrentDictionary<string, object>());
            // The states object passed in is kept as is, so changes made through it elsewhere show
            // on this unit.
            ListCurrentStates = states;
        }

        /// <summary>
        /// Конструктор концепта элемента
        /// </summary>
        /// <param name="uid">UID элемента</param>
        /// <param name="internalType">Internal Type элемента</param>
        /// <param name="name">Внутреннее имя элемента</param>
        /// <param name="type">Тип элемента</param>
        public IxrarenUnit(string uid, string internalType, string name, UnitType type, ISettings @params)
        {
            Uid = uid;
            InternalType = internalType;
            Type = type;
            Name = name;
            // The settings object passed in is kept as is, so changes made through it elsewhere
            // show on this unit.
            Settings = @params;
            ListCurrentStates = new IxrarenStates();
        }

        /// <summary>
        /// Конструктор концепта элемента
        /// </summary>
        /// <param name="uid">UID элемента</param>
        /// <param name="internalType">Internal Type элемента</param>
        /// <param name="name">Внутреннее имя элемента</param>
        /// <param name="type">Тип элемента</param>
        /// <param name="params">Параметры инициализации</param>
        public IxrarenUnit(string uid, string internalType, string name, UnitType type, ISettings @params, IStates states)
        {
            Uid = uid;
            InternalType = internalType;
            Type = type;
            Name = name;
            Settings = @params;
            ListCurrentStates = states;

        }

        /// <summary>
        /// Конструктор концепта элемента
        /// </summary>
        /// <param name="uid">UID элемента</param>
        /// <param name="internalType">Internal Type элемента</param>
        /// <param name="name">Внутреннее имя элемента</param>
        /// <param name="type">Тип элемента</param>
        /// <param name="params">Параметры инициализации</param>
        public IxrarenUnit(string uid, string internalType, string name, UnitType type, IDictionary<string, object> @params)
        {
            Uid = uid;
            InternalType = internalType;
            Name = name;
            Type = type;
            Settings = new IxrarenSettings<object>(@params);
            ListCurrentStates = new IxrarenStates();
        }

        /// <summary>
        /// Конструктор концепта элемента
        /// </summary>
        /// <param name="uid">UID элемента</param>
        /// <param name="internalType">Internal Type элемента</param>
        /// <param name="name">Внутреннее имя элемента</param>
        /// <param name="type">Тип элемента</param>
        /// <param name="params">Параметры инициализации</param>
        public IxrarenUnit(string uid, string internalType, string name, UnitType type, IDictionary<string, object> @params, IStates states)
        {
            Uid = uid;
            InternalType = internalType;
            Name = name;
            Type = type;
            Settings = new IxrarenSettings<object>(@params);
            ListCurrentStates = states;

        }

        /// <summary>
        /// Метод для сравнения на равенство с другим элементом.
        /// </summary>
        /// <param name="other">Другой элемент</param>
        /// <returns>Равенство</returns>
        public bool Equals(IUnit? other)
        {
            // Uid, Name, ModelUID, IsActive and the current states do not affect equality. Two
            // units with different Uids but the same type and settings are equal.
            if (other is null)
            {
                return false;
            }

            if (this.InternalType != other.InternalType)
            {
                return false;
            }

            if (this.Type != other.Type)
            {
                return false;
            }            

            // The result depends on the Equals of the ISettings implementation held by this unit.
            if (!this.Settings.Equals(other.Settings))
            {
                return false;
            }
            return true;
        }
    }
}
