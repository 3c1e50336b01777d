/*
 * Turns data-change callbacks for one item into VALUE_CHANGED events on a channel, each tagged
 * with a predicate that picks out matching units.
 */
namespace dralaria.driver.opc.da.module.api.models;

using AxxOpcRcw;
using AxxOpcRcw.Misc;
using System.Threading.Channels;

internal sealed class ItemDa : IItemDa
{
    private readonly ChannelWriter<UnitEvent> _eventWriter;

    private readonly module.interfaces.units.IItem _item;

    private Predicate<primitives.poco.interfaces.IUnit> _predicate;

    public string ItemID => _item.ItemId;

    public ItemDa(module.interfaces.units.IItem item, ChannelWriter<UnitEvent> eventWriter)
    {
        this._item = item;
        this._eventWriter = eventWriter;
        // Any IItem unit with equal GroupId and ItemId matches, not just the instance this was
        // built from.
        _predicate = x =>
        {
            return x is module.interfaces.units.IItem item &&
                   item.GroupId == _item.GroupId &&
                   item.ItemId == _item.ItemId;
        };
    }

    public void OnDataChanged(ValueData data)
    {
        var ev = new UnitEvent(_predicate, "VALUE_CHANGED", data);
        // The write's result is discarded, so this returns without waiting for the event to be
        // queued.
        _eventWriter.WriteAsync(ev);
    }
}
