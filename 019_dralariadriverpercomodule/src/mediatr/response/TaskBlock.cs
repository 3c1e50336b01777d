/*
 * Struct wrapping one list of unit/task pairs, laid out like a record struct: ToString, the
 * equality operators, hashing and Deconstruct all work from that single list field.
 */
using dralaria.primitives.poco.interfaces;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace dralaria.driver.perco.module.mediatr.response
{
	internal struct TaskBlock<T> : IEquatable<TaskBlock<T>>
	{
		private List<(IUnit, Task<T>)> _tasks;

		public TaskBlock(List<(IUnit, Task<T>)> Tasks)
		{
			this._tasks = Tasks;
		}

		public List<(IUnit, Task<T>)> Tasks
		{
			readonly get { return _tasks; }
			set { _tasks = value; }
		}

		public override readonly string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("TaskBlock");
			stringBuilder.Append(" { ");
			// PrintMembers always returns true, so the text is always "TaskBlock { Tasks = ... }"
			// with a space before the closing brace.
			if (PrintMembers(stringBuilder))
			{
				stringBuilder.Append(' ');
			}
			stringBuilder.Append('}');
			return stringBuilder.ToString();
		}

		private readonly bool PrintMembers(StringBuilder builder)
		{
			builder.Append("Tasks = ");
			// List does not override ToString, so this appends the list's type name, not its
			// elements.
			builder.Append(Tasks);
			return true;
		}

		public static bool operator !=(TaskBlock<T> left, TaskBlock<T> right)
		{
			return !left.Equals(right);
		}

		public static bool operator ==(TaskBlock<T> left, TaskBlock<T> right)
		{
			return left.Equals(right);
		}

		public override readonly int GetHashCode()
		{
			return EqualityComparer<List<(IUnit, Task<T>)>>.Default.GetHashCode(_tasks);
		}

		public override readonly bool Equals(object? obj)
		{
			return obj is TaskBlock<T> other && Equals(other);
		}

		public readonly bool Equals(TaskBlock<T> other)
		{
			// Lists compare by reference: two blocks are equal only when they hold the same list
			// instance, or when both hold null.
			return EqualityComparer<List<(IUnit, Task<T>)>>.Default.Equals(_tasks, other._tasks);
		}

		public readonly void Deconstruct(out List<(IUnit, Task<T>)> Tasks)
		{
			Tasks = this.Tasks;
		}
	}
}
