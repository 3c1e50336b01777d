/*
 * Wraps one item of type T as a node whose Uid is set at construction.
 */
namespace dralaria.primitives.poco
{
    public class IxrarenContainer<T> : IxrarenNode<IxrarenContainer<T>>
    {
        public IxrarenContainer(string uid, T item)
        {
            this.Uid = uid;
            this.Item = item;
        }
        public T Item { get; init; }
    }
}
