// Stand-in for DigitType of the Semver build the project used; the served Semver package lacks it.
namespace Semver
{
    [System.Flags]
    public enum DigitType { Major = 1, Minor = 2, Patch = 4 }
}
