/*
 * Checks that reading a property's default value reports a present null for an explicit null
 * attribute, the attribute's value when one is given, and no value without the attribute.
 */
using System.ComponentModel;
using System.Reflection;
using Xunit;

namespace System.Tests;

public class ReflectionTests
{
    private class Defaults
    {
        [DefaultValue(null)] public string ExplicitNull { get; set; }
        [DefaultValue(7)] public int Seven { get; set; }
        public int None { get; set; }
    }

    [Fact]
    public void DefaultValueIsUndefinedOnlyWithoutTheAttribute()
    {
        var explicitNull = typeof(Defaults).GetProperty(nameof(Defaults.ExplicitNull)).DefaultValueGet();
        // A present value holding null is what sets ExplicitNull apart from None, which has no
        // value at all.
        Assert.True(explicitNull.HasValue);
        Assert.Null(explicitNull.Value);
        Assert.Equal(7, typeof(Defaults).GetProperty(nameof(Defaults.Seven)).DefaultValueGet().Value);
        Assert.False(typeof(Defaults).GetProperty(nameof(Defaults.None)).DefaultValueGet().HasValue);
    }
}
