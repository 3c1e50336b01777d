/*
 * Tests for the primitives' settings store: typed reads with conversion and fallback, Set
 * returning both the old and the new value, an Equals that compares only the caller's own keys, a
 * merge that recurses into nested settings, and the CoreException message format, which can be
 * parsed back.
 */
using dralaria.primitives.dto.meta;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;

namespace dralaria.primitives.Tests;

public class SettingsTests
{
    [Fact]
    public void Get_ConvertsUnwrapsAndFallsBack()
    {
        var settings = new IxrarenSettings<object>(new Dictionary<string, object>
        {
            ["port"] = "4001",
            ["wrapped"] = new Param { Id = "wrapped", Value = 7 },
            ["address"] = "127.0.0.1:5000",
            ["text"] = "abc",
        });

        // The text "4001" is converted to int.
        Assert.Equal(4001, settings.Get<int>("port"));
        // A stored Param is unwrapped to its Value (7) and widened to long.
        Assert.Equal(7L, settings.Get<long>("wrapped"));
        // Text is parsed into an IPEndPoint.
        Assert.Equal(System.Net.IPEndPoint.Parse("127.0.0.1:5000"), settings.Get<System.Net.IPEndPoint>("address"));
        // A missing key gives default(T): null for string, 0 for int.
        Assert.Null(settings.Get<string>("missing"));
        Assert.Equal(0, settings.Get<int>("missing"));
        // Text that cannot convert to int falls back to the given default, as a missing key does.
        Assert.Equal(9, settings.Get("text", 9));
        Assert.Equal(9, settings.Get("missing", 9));
    }

    [Fact]
    public void Set_ReturnsPreviousAndStoresNew()
    {
        ISettings settings = new IxrarenSettings<object>();
        // Set returns (previous, new); the previous value of a missing int key is 0.
        Assert.Equal((0, 5), settings.Set("a", 5));
        Assert.Equal((5, 6), settings.Set("a", 6));
        Assert.Equal(6, settings.Get<int>("a"));
    }

    [Fact]
    public void Equals_ChecksOnlyThisStoresKeys()
    {
        var small = new Dictionary<string, object> { ["a"] = 1 }.CreateSettings();
        var large = new Dictionary<string, object> { ["a"] = 1, ["b"] = 2 }.CreateSettings();
        // Each key of small matches in large; the reverse fails because small has no "b".
        Assert.True(small.Equals(large));
        Assert.False(large.Equals(small));
    }

    [Fact]
    public void MergeSettings_MergesGroupsAndLetsSourceWin()
    {
        var destination = new Dictionary<string, object>
        {
            ["keep"] = "d",
            ["plain"] = "old",
            ["group"] = new Dictionary<string, object> { ["x"] = 1, ["y"] = 1 }.CreateSettings(),
        }.CreateSettings();
        var source = new Dictionary<string, object?>
        {
            ["plain"] = "new",
            ["skip"] = null,
            ["group"] = new Dictionary<string, object> { ["y"] = 2 }.CreateSettings(),
        }.CreateSettings();

        // Source values win, null source values are not copied, and nested settings merge key by
        // key.
        var merged = destination.MergeSettings(source);

        Assert.Equal("d", merged.Get<string>("keep"));
        Assert.Equal("new", merged.Get<string>("plain"));
        // The null "skip" from the source leaves no value behind.
        Assert.Null(merged.Get("skip"));
        var group = merged.Get<ISettings>("group")!;
        Assert.Equal(1, group.Get<int>("x"));
        // In the group, "x" (1) comes from the destination and "y" (2) from the source.
        Assert.Equal(2, group.Get<int>("y"));
    }

    [Fact]
    public void CoreException_MessageParsesBack()
    {
        var exception = new CoreException("Node is not found", CoreError.NotFound);
        // TryParse finds the error code inside any text, returning what comes before it as the
        // prefix and the message after it.
        Assert.True(CoreException.TryParse("wrapped: " + exception.Message, out var error, out var prefix, out var message));
        Assert.Equal(CoreError.NotFound, error);
        Assert.Equal("wrapped: ", prefix);
        Assert.Equal("Node is not found", message);
        // Text with no encoded error does not parse.
        Assert.False(CoreException.TryParse("plain text", out _, out _, out _));
    }
}
