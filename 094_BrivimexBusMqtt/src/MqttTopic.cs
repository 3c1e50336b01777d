/*
 * Matches MQTT topic names against topic filters that may hold the '+' single-level and '#'
 * multi-level wildcards. IsMatch walks both strings one character at a time. The HasMatches
 * overloads apply that test across sequences of topics, filters or both. IsWildcard and Combine
 * help classify and build topic strings. All members are static and share no state.
 */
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

        /// <summary>
        /// Two cursors advance together while characters agree; where they differ, only a wildcard
        /// in the filter can continue the match, otherwise the result is false.
        /// </summary>
        public static bool IsMatch(string topic, string topicFilter)
        {
            // Either argument failing the IsNullOrWhitespace check gives no match rather than an
            // exception.
            if (topic.IsNullOrWhitespace() || topicFilter.IsNullOrWhitespace()) return false;

            int filterLen = topicFilter.Length;
            int topicLen = topic.Length;
            int filterIndex = 0;
            int topicIndex = 0;

            // topicIndex may reach topicLen, so that trailing filter text such as "/#" or "/+/#"
            // can still be judged after the topic is used up.
            while (filterIndex < filterLen && topicIndex <= topicLen)
            {
                char charOfTopicFilter = topicFilter[filterIndex];
                // Past the topic's end the topic character reads as 0, which differs from any
                // filter character, so leftover filter text goes to the mismatch branch.
                int charOfTopic = topicIndex >= topic.Length ? 0 : topic[topicIndex];

                // characters are the same
                if (charOfTopicFilter == charOfTopic)
                {
                    // TopicName is terminated, next MultiLevelWildcard
                    if (topicIndex == topicLen - 1)
                    {
                        // Ex) topic=a/b, topicFilter=a/b/#
                        if (filterIndex == filterLen - 3 && topicFilter[filterIndex + 1] == '/' && topicFilter[filterIndex + 2] == '#')
                            return true;
                    }

                    filterIndex++;
                    topicIndex++;

                    // Done
                    if (filterIndex == filterLen && topicIndex == topicLen) // both terminated at the same time
                        return true;

                    // Ex) topic=a/b, topicFilter=a/b/+
                    if (topicIndex == topicLen && filterIndex == filterLen - 1 && topicFilter[filterIndex] == '+')
                    {
                        // Reached when the topic ends right after a matched '/' and only '+' is
                        // left in the filter, e.g. topic "a/" with filter "a/+", where the '+'
                        // matches an empty last level.
                        if (filterIndex > 0 && topicFilter[filterIndex - 1] != '/')
                        {
                            return false;
                        }
                        return true;
                    }
                }
                else
                {
                    // Single level wild card found
                    if (topicFilter[filterIndex] == '+')
                    {
                        // any character other than '/' directly before the wild card is not allowed
                        if (filterIndex > 0 && topicFilter[filterIndex - 1] != '/')
                        {
                            return false;
                        }

                        // any character other than '/' directly after the wild card is not allowed
                        if (filterIndex < filterLen - 1 && topicFilter[filterIndex + 1] != '/')
                        {
                            return false;
                        }

                        // This branch runs only on differing characters, so a literal '+' in the
                        // topic is matched as plain text above. The level is consumed up to, not
                        // including, the next '/', e.g. topic "a/bc/d" with filter "a/+/d" stops
                        // topicIndex at index 4; an empty level as in "a//d" consumes nothing.
                        filterIndex++;

                        // skip to next matching path seperator
                        while (topicIndex < topicLen && topic[topicIndex] != '/')
                        {
                            topicIndex++;
                        }

                        // end of both tokens: match
                        if (topicIndex == topicLen && filterIndex == filterLen)
                            return true;
                    }
                    else
                    {
                        // Multi level wild card found
                        if (topicFilter[filterIndex] == '#')
                        {
                            // any character other than '/' directly before the wild card is not allowed
                            if (filterIndex > 0 && topicFilter[filterIndex - 1] != '/')
                            {
                                return false;
                            }
                            // '#' character must be the last character in the filter
                            if (filterIndex + 1 != filterLen)
                            {
                                return false;
                            }
                            // '#' takes all remaining topic levels, so "a/#" matches "a/b/c" and,
                            // one step past the end, also "a/".
                            return true;
                        }
                        else if (filterIndex > 0 && filterIndex + 2 == filterLen &&
                                 topicIndex == topicLen &&
                                 topicFilter[filterIndex - 1] == '+' &&
                                 topicFilter[filterIndex] == '/' &&
                                 topicFilter[filterIndex + 1] == '#')
                        {
                            // A '+' has just consumed the last topic level and only "/#" remains,
                            // e.g. "a/+/#" against topic "a/x".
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

            // The filter ran out before the topic, e.g. filter "a/b" against topic "a/b/c".
            return false;
        }

        /// <summary>
        /// Any stops at the first match, and an empty sequence gives false.
        /// </summary>
        public static bool HasMatches(IEnumerable<string> topics, string topicFilter)
            => topics.Any(topic => IsMatch(topic, topicFilter));

        public static bool HasMatches(string topic, IEnumerable<string> topicFilters)
            => topicFilters.Any(topicFilter => IsMatch(topic, topicFilter));

        /// <summary>
        /// Each topic is tried against every filter until one pair matches.
        /// </summary>
        public static bool HasMatches(IEnumerable<string> topics, IEnumerable<string> topicFilters)
            => topics.Any(topic => topicFilters.Any(topicFilter => IsMatch(topic, topicFilter)));

        /// <summary>
        /// Only reports that a wildcard character appears somewhere; its placement is not checked.
        /// </summary>
        public static bool IsWildcard(string topic)
            => topic.IsNotNullOrWhitespace() && (topic.Contains(SingleLevelWildcard) || topic.Contains(MultiLevelWildcard));

        public static string Combine(params object[] values) => values.JoinToString("/");
    }
}
