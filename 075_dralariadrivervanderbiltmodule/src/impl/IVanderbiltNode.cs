/*
 * Tree node interfaces: a value and its children, with a generic version that gives the value a
 * type.
 */
namespace dralaria.driver.vanderbilt.module.impl;

public interface IVanderbiltNode
{
    object Value { get; }

    IReadOnlyList<IVanderbiltNode> ChildNodes { get; }
    IVanderbiltNode<T> CreateChild<T>(T nodeValue);
}

public interface IVanderbiltNode<T> : IVanderbiltNode
{
    new T Value { get; }
}
