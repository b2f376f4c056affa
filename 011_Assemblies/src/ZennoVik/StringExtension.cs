/*
 * String helpers for formatting, case conversion, hashing, dotted-number parsing, enum parsing and
 * re-encoding. ToOctetNumber is the reverse of int.ToOctetString, and the helpers in the other
 * files build their URLs with Sprintf.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace ZennoVik {
    public static class StringExtension {
        public static string Sprintf(this string str, params object[] replacements) {
            return string.Format(str, replacements);
        }

        /// <summary>
        /// A count of zero or less gives an empty string.
        /// </summary>
        public static string Repeat(this string str, int count) {
            var repeated = string.Empty;
            for (var i = 0; i < count; i++) {
                repeated += str;
            }
            return repeated;
        }

        /// <summary>
        /// Strips the project root, which is Application.dataPath without its trailing "Assets".
        /// With dataPath "/p/Assets", "/p/Assets/a.png" becomes "Assets/a.png". The root is used as
        /// a regex pattern.
        /// </summary>
        public static string GetAssetPath(this string fullPath) {
            return Regex.Replace(fullPath, "^{0}".Sprintf(Regex.Replace(Application.dataPath, "Assets$", string.Empty)), string.Empty);
        }

        public static string ToUpperSnakeCase(this string str) {
            return ToSnakeCase(str, false);
        }

        public static string ToLowerSnakeCase(this string str) {
            return ToSnakeCase(str, true);
        }
        
        /// <summary>
        /// Only runs that start with an uppercase letter are kept, and only their first letter is
        /// recased. Upper gives "HttpRequest2" as "Http_Request2" and lower gives "http_request2".
        /// "myValue" keeps only "Value".
        /// </summary>
        private static string ToSnakeCase(string str, bool lower) {
            var str2 = string.Empty;

            var matches = Regex.Matches(str, "([A-Z])([a-z0-9]*)");
            foreach (Match match in matches) {
                if (!string.IsNullOrEmpty(str2)) {
                    str2 += "_";
                }
                str2 += lower ? match.Groups[1].Value.ToLower() : match.Groups[1].Value.ToUpper();
                str2 += match.Groups[2].Value;
            }

            return str2;
        }

        public static string ToUpperCamelCase(this string str) {
            return ToCamelCase(str, false);
        }

        public static string ToLowerCamelCase(this string str) {
            return ToCamelCase(str, true);
        }

        /// <summary>
        /// Splits on underscores and capitalises the first letter of each run; the lower form
        /// lowercases only the first run. "user_name" gives "UserName" and "userName". The rest of
        /// each run is kept as-is, so "USER_NAME" gives "USERNAME".
        /// </summary>
        private static string ToCamelCase(string str, bool lower) {
            var str2 = string.Empty;

            var matches = Regex.Matches(str, "_?([a-zA-Z0-9])([a-zA-Z0-9]*)");
            foreach (Match match in matches) {
                str2 += (string.IsNullOrEmpty(str2) && lower ? match.Groups[1].Value.ToLower() : match.Groups[1].Value.ToUpper());
                str2 += match.Groups[2].Value;
            }

            return str2;
        }

        /// <summary>
        /// Hashes the UTF-16LE bytes of the string, so the digest differs from one over UTF-8 text.
        /// The result is lowercase hex.
        /// </summary>
        public static string MD5(this string str) {
            var md5 = new MD5CryptoServiceProvider();
            var hash = md5.ComputeHash(Encoding.Unicode.GetBytes(str));
            md5.Clear();

            var sb = new StringBuilder();
            foreach (var b in hash) {
                sb.Append(b.ToString("x2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Uses the same UTF-16LE input and hex output as MD5.
        /// </summary>
        public static string SHA1(this string str) {
            var sha1 = new SHA1CryptoServiceProvider();
            var hash = sha1.ComputeHash(Encoding.Unicode.GetBytes(str));
            sha1.Clear();

            var sb = new StringBuilder();
            foreach (var b in hash) {
                sb.Append(b.ToString("x2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Computes a keyed HMAC-SHA256 over UTF-8 bytes with a constant key. Its output therefore
        /// differs from a plain SHA-256 digest.
        /// </summary>
        public static string SHA256(this string str) {
            var hmac256 = new HMACSHA256(Encoding.UTF8.GetBytes("HMAC_KEY_PLACEHOLDER"));
            var hash = hmac256.ComputeHash(Encoding.UTF8.GetBytes(str));
            hmac256.Clear();

            var sb = new StringBuilder();
            foreach (var b in hash) {
                sb.Append(b.ToString("x2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Weights each group by 10^(digit × position from the right): "1.2.3" gives 10000 + 200 +
        /// 3 = 10203. Groups that do not parse count as 0.
        /// </summary>
        public static int ToOctetNumber(this string str, string delimiter = ".", int digit = 2) {
            var splits = str.Split(new[] {delimiter}, StringSplitOptions.None);
            var number = 0;
            for (var i = splits.Length; 0 < i; i--) {
                var n = 0;
                int.TryParse(splits[splits.Length - i], out n);
                number += (int) Math.Pow(10, (i - 1) * digit) * n;
            }
            return number;
        }

        /// <summary>
        /// T must be an enum type. Enum.Parse is case-sensitive here and throws on an unknown name.
        /// </summary>
        public static T ToEnum<T>(this string str) {
            return (T) Enum.Parse(typeof(T), str);
        }
        
        /// <summary>
        /// Inner quotes are not escaped.
        /// </summary>
        public static string XcodeQuot(this string str) {
            return "\"" + str + "\"";
        }

        public static string ConvertEncoding(this string original, string to) {
            return original.ConvertEncoding(to, "Unicode");
        }

        /// <summary>
        /// Encoding.GetEncoding throws on an unknown encoding name.
        /// </summary>
        public static string ConvertEncoding(this string original, string to, string from) {
            return original.ConvertEncoding(Encoding.GetEncoding(to), Encoding.GetEncoding(from));
        }

        public static string ConvertEncoding(this string original, Encoding to) {
            return original.ConvertEncoding(to, Encoding.Unicode);
        }

        /// <summary>
        /// Encodes with from, converts the bytes to the target encoding and decodes them with it.
        /// Characters the target cannot represent come back as its fallback character.
        /// </summary>
        public static string ConvertEncoding(this string original, Encoding to, Encoding from) {
            return to.GetString(Encoding.Convert(from, to, from.GetBytes(original)));
        }
    }
}
