/*
 * Mutable struct that walks a total in pages of count items. Because it is a value type, copies
 * advance their offsets independently of each other.
 */
namespace dralaria.driver.bolid.module.api.models;

public record struct ListRequest
{
    private readonly int _total;
    private readonly int _count;
    private int _offset;

    public ListRequest(int count, int total)
    {
        _offset = 0;
        _count = count;
        _total = total;
    }

    public bool NextOffset(out int offset, out int count)
    {
        if (_offset >= _total)
        {
            offset = _offset;
            count = _count;
            return false;
        }

        // The last page is clipped to what remains. For example, count 20 and total 45 yield 0/20,
        // then 20/20, then 40/5, and then false.
        count = Math.Min(_count, Math.Abs(_total - _offset));
        offset = _offset;
        _offset += count;
        return true;
    }
}
