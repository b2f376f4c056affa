/*
 * Immutable record of an app's type and its store identifiers, the bundle identifier, Apple ID and
 * package name, set once in the constructor without checks, so any of the strings may be null.
 */
using JalsaTia.Top.Application.Enumerate;
using CAFU.Core.Domain.Model;

namespace Domain.Model
{
    public class AppIdentifierModel : IAppIdentifierModel
    {
        public AppIdentifierModel
        (
            AppType type,
            string bundleIdentifier,
            string appleID,
            string packageName
        )
        {
            Type = type;
            BundleIdentifier = bundleIdentifier;
            AppleID = appleID;
            PackageName = packageName;
        }

        public AppType Type { get; }
        public string BundleIdentifier { get; }
        public string AppleID { get; }
        public string PackageName { get; }
    }
}
