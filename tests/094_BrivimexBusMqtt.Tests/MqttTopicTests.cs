/*
 * Checks MqttTopic.IsMatch level by level: "+" stands for exactly one level, "#" also matches the
 * parent level itself, and an empty topic matches not even "#".
 */
using Xunit;

namespace Brivimex.Bus.Mqtt.Tests;

public class MqttTopicTests
{
    [Theory]
    [InlineData("a/b/c", "a/b/c", true)]
    [InlineData("a/b/c", "a/+/c", true)]
    [InlineData("a/b/c", "a/#", true)]
    [InlineData("a/b", "a/b/#", true)]
    [InlineData("a/b/c", "+/+/+", true)]
    [InlineData("a/b/c", "a/b", false)]
    [InlineData("a/b", "a/b/c", false)]
    [InlineData("a/b/c", "a/+", false)]
    [InlineData("a/x/c", "a/b/#", false)]
    [InlineData("", "#", false)]
    public void TopicMatchesFilterByLevelsAndWildcards(string topic, string filter, bool expected)
        => Assert.Equal(expected, MqttTopic.IsMatch(topic, filter));
}
