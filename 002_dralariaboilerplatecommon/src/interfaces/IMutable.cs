/*
 * Describes write access by string id. The untyped form can also remove and clear, while the
 * contravariant typed form only adds and updates.
 */
namespace dralaria.boilerplate.common.interfaces;

public interface IMutable
{
	T Add<T>(string id, T item);
	T Update<T>(string id, T elem);
	void Remove(string id);
	void Clear();
}


public interface IMutable<in T>
{
	void Add(string id, T item);
	void Update(string id, T elem);
}
