/*
 * CamelToSnake puts an underscore between each lowercase-uppercase pair, then lowercases, e.g.
 * StackNoriBento becomes stack_nori_bento.
 */
using System.Text.RegularExpressions;

namespace JalsaTia.Obdara.Utility
{
    public static class StringExtension
    {
        /// <summary>Convert CamelCaseString to SnakeCaseString.</summary>
        public static string CamelToSnake(this string self) => Regex.Replace(self, "([a-z])([A-Z])", "$1_$2").ToLower();
    }
}
