/*
 * Reduces GUID-like strings to a bare lower-case form so that values from different sources
 * compare equal.
 */
using System;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_strazh_driver.module.extensions
{
   public static class RubezhUidExtensions
   {
      /// <summary>
      /// Strips whitespace, then quotes, then braces. For example, "\"{AB-12}\"" becomes "ab-12".
      /// </summary>
      public static string NormalizeGuidLike(this string? raw)
      {
         if (string.IsNullOrWhiteSpace(raw))
         {
            return string.Empty;
         }

         var t = raw.Trim();
         t = t.Trim('"', '\'');
         t = t.Trim('{', '}');
         return t.ToLowerInvariant();
      }

      /// <summary>
      /// Prefers the "guid" entry, which has only its braces stripped and is lower-cased, without
      /// quote or whitespace trimming. Otherwise it normalizes fallbackUid, and a null fallback
      /// yields an empty string.
      /// </summary>
      public static string ExtractGuid(
          this IReadOnlyDictionary<string, object>? additionalParams,
          string? fallbackUid)
      {
         if (additionalParams != null &&
             additionalParams.TryGetValue("guid", out var raw) &&
             raw != null)
         {
            var g = raw.ToString();
            if (!string.IsNullOrWhiteSpace(g))
            {
               return g.Trim('{', '}').ToLowerInvariant();
            }
         }

         return fallbackUid.NormalizeGuidLike();
      }
   }
}
