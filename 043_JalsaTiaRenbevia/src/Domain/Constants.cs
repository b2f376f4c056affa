/*
 * Shared strings: two advertising placement codes and a relative high-score file path. The path is
 * static readonly because Path.Combine is not a compile-time constant.
 */
using System.IO;
using UnityEngine;

namespace JalsaTia.Renbevia.Domain
{
    public static class Constants
    {
        public const string ADVERTISEMENT_PLACE_CODE_TITLE = "renbevia_title";
        public const string ADVERTISEMENT_PLACE_CODE_FINISH = "renbevia_finish";
        public static readonly string PATH_HIGHEST_SCORE = Path.Combine("RENBEVIA", "HighestScore.json");
    }
}
