/*
 * Checks the bit helpers, BCD conversion and CardStorage, whose slots persist in a prefixed file
 * under the application's base directory.
 */
using SharpUtils;

namespace dralaria.driver.adapter.tests;

public class HelperTests
{
    [Fact]
    public void Bits_are_read_and_set_by_position()
    {
        Assert.True(BitUtils.GetBit(0b0000_0100, 2));
        Assert.False(BitUtils.GetBit(0b0000_0100, 1));
        // Three bits from position 2: 0b1011_0100 shifted right by 2 is 0b101101, whose low three
        // bits are 0b101.
        Assert.Equal(0b101, BitUtils.GetBits(0b1011_0100, 2, 3));
        Assert.Equal(0b1001, BitUtils.SetBit(0b0001, 3, true));
        Assert.Equal(0b0001, BitUtils.SetBit(0b1001, 3, false));
        Assert.Equal(0x42, BSDParser.toBCD(42));
        // The low nibble A of 0x4A is not a decimal digit, so the conversion refuses it.
        Assert.Throws<ArgumentException>(() => BSDParser.fromBCD(0x4A));
    }

    [Fact]
    public void Card_storage_keeps_user_ids_by_slot_in_its_file()
    {
        var prefix = Guid.NewGuid().ToString("N");
        var storage = new CardStorage("1", "DEV", 4, prefix);
        Assert.True(storage.TryGetFreeCardSpace(out var first));
        storage.SetCardSpace(77, first);
        Assert.True(storage.TryGetFreeCardSpace(out var second));
        Assert.Equal((0u, 1u), (first, second));
        // Built with four slots, 0 to 3, so slot 4 is out of range.
        Assert.Throws<InvalidOperationException>(() => storage.SetCardSpace(5, 4));
        storage.CloseStorage();

        // Reopening with the same arguments reads back what was written before CloseStorage.
        storage = new CardStorage("1", "DEV", 4, prefix);
        Assert.Equal(77u, storage.GetCardSpace(0));
        Assert.True(storage.TryGetCardIndexById(77, out var index));
        Assert.Equal(0u, index);
        storage.RemoveCardSpace(77);
        Assert.False(storage.TryGetCardIndexById(77, out _));
        Assert.True(storage.TryGetFreeCardSpace(out var freed));
        Assert.Equal(0u, freed);
        storage.RemoveStorage();
        Assert.Empty(Directory.GetFiles(AppContext.BaseDirectory, prefix + "*"));
    }
}
