// Stand-in for the Parse(string, bool) and ToString(DigitType, bool) of the Semver build the project used; the served Semver package lacks them (ToString joins the chosen numbers: Major | Minor of 2.3.1 gives "2.3").
using System.Linq;

namespace Semver
{
    public static class SemVersionExtensions
    {
        extension(SemVersion)
        {
            public static SemVersion Parse(string version, bool strict) =>
                SemVersion.Parse(version, strict ? SemVersionStyles.Strict : SemVersionStyles.Any);
        }

        public static string ToString(this SemVersion version, DigitType digitType, bool numbersOnly) =>
            string.Join(".", new[] { (DigitType.Major, version.Major), (DigitType.Minor, version.Minor), (DigitType.Patch, version.Patch) }
                .Where(x => digitType.HasFlag(x.Item1)).Select(x => x.Item2));
    }
}
