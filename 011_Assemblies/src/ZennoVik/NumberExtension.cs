/*
 * Formats an int as groups of a fixed number of decimal digits, joined by a delimiter.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;

namespace ZennoVik {
    public static class NumberExtension {
        public static string ToOctetString(this int number, string delimiter = ".", int digit = 2) {
            var str = string.Empty;
            // Takes groups from the low end: 10203 with digit 2 gives 3, then 2, then 1, so
            // "1.2.3". Groups are not zero-padded, and zero or negative input gives an empty
            // string.
            for (; 0 < number; number = (int) (number / Math.Pow(10, digit))) {
                str = string.Format("{0}{1}{2}", (number % Math.Pow(10, digit)), string.IsNullOrEmpty(str) ? string.Empty : delimiter, str);
            }
            return str;
        }
    }
}
