using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Bus.Mqtt
{
    public class MqttTopic
    {
        public const char LevelSeparator = '/';
        public const char MultiLevelWildcard = '#';
        public const char SingleLevelWildcard = '+';

        public static bool IsMatch(string topic, string topicFilter)
        {
            // A null, empty or whitespace-only topic or filter never matches.
            if (topic.IsNullOrWhitespace() || topicFilter.IsNullOrWhitespace()) return false;

            int len = topicFilter.Length;
            int topicLen = topic.Length;
            int ti = 0;
            int topicIndex = 0;

            // The topic index may reach topicLen so that a filter tail such as "/#", "+" or "+/#"
            // can still be checked after the topic is used up.
            while (ti < len && topicIndex <= topicLen)
            {
                char charOfTopicFilter = topicFilter[ti];
                // Past the end of the topic this is 0, so a real filter character never counts as
                // equal and the wildcard branches decide what is left.
                int charOfTopic = topicIndex >= topic.Length ? 0 : topic[topicIndex];

                // characters are the same
                if (charOfTopicFilter == charOfTopic)
                {
                    // TopicName is terminated, next MultiLevelWildcard
                    if (topicIndex == topicLen - 1)
                    {
                        // Ex) topic=a/b, topicFilter=a/b/#
                        if (ti == len - 3 && topicFilter[ti + 1] == '/' && topicFilter[ti + 2] == '#')
                            return true;
                    }

                    ti++;
                    topicIndex++;

                    // Done
                    if (ti == len && topicIndex == topicLen) // both terminated at the same time
                        return true;

                    // Ex) topic=a/b, topicFilter=a/b/+
                    if (topicIndex == topicLen && ti == len - 1 && topicFilter[ti] == '+')
                    {
                        if (ti > 0 && topicFilter[ti - 1] != '/')
                        {
                            return false;
                        }
                        return true;
                    }
                }
                else
                {
                    // Single level wild card found
                    if (topicFilter[ti] == '+')
                    {
                        // any character other than '/' directly before the wild card is not allowed
                        if (ti > 0 && topicFilter[ti - 1] != '/')
                        {
                            return false;
                        }

                        // any character other than '/' directly after the wild card is not allowed
                        if (ti < len - 1 && topicFilter[ti + 1] != '/')
                        {
                            return false;
                        }

                        // Leave the '+' behind, then consume one whole topic level. That level may
                        // be empty, as with topic "a//b" and filter "a/+/b".
                        ti++;

                        // skip to next matching path seperator
                        while (topicIndex < topicLen && topic[topicIndex] != '/')
                        {
                            topicIndex++;
                        }

                        // end of both tokens: match
                        if (topicIndex == topicLen && ti == len)
                            return true;
                    }
                    else
                    {
                        // Multi level wild card found
                        if (topicFilter[ti] == '#')
                        {
                            // any character other than '/' directly before the wild card is not allowed
                            if (ti > 0 && topicFilter[ti - 1] != '/')
                            {
                                return false;
                            }
                            // '#' character must be the last character in the filter
                            if (ti + 1 != len)
                            {
                                return false;
                            }
                            // '#' matches whatever remains of the topic, including nothing at all.
                            return true;
                        }
                        else if (ti > 0 && ti + 2 == len &&
                                 topicIndex == topicLen &&
                                 topicFilter[ti - 1] == '+' &&
                                 topicFilter[ti] == '/' &&
                                 topicFilter[ti + 1] == '#')
                        {
                            // The topic ended right after a level matched by '+', and only "/#" is
                            // left. For example, topic "a/b" matches filter "a/+/#".
                            return true;
                        }
                        else
                        {
                            // Not final correct match
                            return false;
                        }
                    }
                }
            }

            // The loop ran out of input without either side ending cleanly, for example when the
            // filter is shorter than the topic.
            return false;
        }

        /// <summary>
        /// An empty sequence gives false. Matching stops at the first hit.
        /// </summary>
        public static bool HasMatches(IEnumerable<string> topics, string topicFilter)
            => topics.Any(topic => IsMatch(topic, topicFilter));

        public static bool HasMatches(string topic, IEnumerable<string> topicFilters)
            => topicFilters.Any(topicFilter => IsMatch(topic, topicFilter));

        public static bool HasMatches(IEnumerable<string> topics, IEnumerable<string> topicFilters)
            => topics.Any(topic => topicFilters.Any(topicFilter => IsMatch(topic, topicFilter)));

        /// <summary>
        /// This only checks for '+' or '#' anywhere in the string. It does not check where they are
        /// placed.
        /// </summary>
        public static bool IsWildcard(string topic)
            => topic.IsNotNullOrWhitespace() && (topic.Contains(SingleLevelWildcard) || topic.Contains(MultiLevelWildcard));

        /// <summary>
        /// Each value is joined with '/' as it stands.
        /// </summary>
        public static string Combine(params object[] values) => values.JoinToString("/");
    }
}
