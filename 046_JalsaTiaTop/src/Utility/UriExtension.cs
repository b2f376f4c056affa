/*
 * Parses a Uri's query into a name-to-value dictionary using one regex.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace JalsaTia.Top.Utility
{
    public static class UriExtension
    {
        /// <summary>
        /// Each match starts at ? or &amp;; the greedy name runs to the last = before the next ? or
        /// &amp;, so "a=b=c" gives name "a=b" and value "c", and a bare "?flag" with no = is
        /// skipped.
        /// </summary>
        static readonly Regex regex = new Regex("[?&]([^?&]+)=([^?&]*)");
        public static Dictionary<string, string> GetQueryMap(this Uri uri)
        {
            // PathAndQuery leaves out the fragment and keeps escaped text; values are not
            // percent-decoded here. Example: "/p?x=1&y=" gives x → "1" and y → "".
            var match = regex.Match(uri.PathAndQuery);

            var map = new Dictionary<string, string>();

            while (match.Success)
            {
                // A repeated name keeps its last value.
                map[match.Groups[1].Value] = match.Groups[2].Value;
                match = match.NextMatch();
            }

            return map;
        }
    }
}
