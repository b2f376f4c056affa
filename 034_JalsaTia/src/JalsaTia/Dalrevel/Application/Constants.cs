/*
 * Shared settings: two save-file paths under Unity's persistent data folder, keys for stored
 * points and a few fixed game values.
 */
using System.IO;
using UnityEngine;

namespace JalsaTia.Dalrevel.Application
{
    public static class Constants
    {
        /// <summary>
        /// These are static readonly rather than const because persistentDataPath is only known at
        /// run time.
        /// </summary>
        public static readonly string ShownStatusPath = Path.Combine(UnityEngine.Application.persistentDataPath, "ShownStatus.kv");
        
        public static readonly string KVSPath = Path.Combine(UnityEngine.Application.persistentDataPath, "Point.kv");

        public const string TotalPointKey = "TotalPoint";
        
        public const string PointKey = "Point";

        public const int MaxPoint = 1111;

        public const int FryTime = 60;

        public const string ExternalLinkUrl = "https://link.example/info";

        public const float ButtonDuration = 1f;
    }
}
