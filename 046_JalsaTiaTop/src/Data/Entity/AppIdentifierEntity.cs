/*
 * Holds an app's type and its store identifiers: bundle identifier, Apple ID and package name.
 * Values come either from the constructor or from JSON into the serialized private fields, and are
 * exposed only through read-only properties.
 */
using System;
using CAFU.Core.Data.Entity;
using JalsaTia.Top.Application.Enumerate;

namespace JalsaTia.Top.Data.Entity
{
    [Serializable]
    public class AppIdentifierEntity : IAppIdentifierEntity
    {
        // json からの生成のため、readonly にしない.
        [UnityEngine.SerializeField]
        AppType type = default;

        [UnityEngine.SerializeField]
        string bundleIdentifier = null;

        [UnityEngine.SerializeField]
        string appleID = null;

        [UnityEngine.SerializeField]
        string packageName = null;
#pragma warning restore 0649

        /// <summary>
        /// Stores each argument as given; null strings are accepted and stay null.
        /// </summary>
        public AppIdentifierEntity(AppType type, string bundleIdentifier, string appleID, string packageName)
        {
            this.type = type;
            this.bundleIdentifier = bundleIdentifier;
            this.appleID = appleID;
            this.packageName = packageName;
        }

        public AppType Type => type;

        public string BundleIdentifier => bundleIdentifier;

        public string AppleID => appleID;

        public string PackageName => packageName;
    }
}
